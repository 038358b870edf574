using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket template list request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketTemplateList")]
    public class TGetTicketTemplateListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; the message carries no filter, so the response lists every template
            // info.
            get { return 1; }
        }
    }
}
