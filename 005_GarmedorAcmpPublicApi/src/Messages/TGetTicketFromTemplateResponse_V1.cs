using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;
using System;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket from template response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketFromTemplateResponse")]
    public class TGetTicketFromTemplateResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// Ticket
        /// </summary>
        public TTicket_V4 Ticket { get; set; }
    }
}
