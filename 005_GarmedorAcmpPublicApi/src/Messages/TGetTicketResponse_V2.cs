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
    public class TGetTicketResponse_V2 : PublicApiResponse
    {
        /// <summary>
        /// Ticket
        /// </summary>
        public TTicket_V1 Ticket { get; set; }
    }
}
