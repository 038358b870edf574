using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Logging;
using System;
using System.Security.Cryptography;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket from template message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketFromTemplate")]
    public class TGetTicketFromTemplateRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; the TemplateId request is answered with a
            // TGetTicketFromTemplateResponse_V1 that carries a TTicket_V4 built from the template.
            get { return 1; }
        }

        /// <summary>
        /// Ticket template id
        /// </summary>
        public AcmpGuid TemplateId { get; set; }
    }
}
