using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket cost response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketCostResponse")]
    public class TGetTicketCostResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// Ticket cost
        /// </summary>
        public TTicketCost_V2 TicketCost { get; set; }
    }
}
