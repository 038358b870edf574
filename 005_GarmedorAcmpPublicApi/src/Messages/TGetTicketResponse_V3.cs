using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketResponse")]
    public class TGetTicketResponse_V3 : PublicApiResponse
    {
        /// <summary>
        /// Ticket
        /// </summary>
        public TTicket_V2 Ticket { get; set; }
    }
}
