using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket cost request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketCost")]
    public class TGetTicketCostRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1 for this message shape; a TicketCostId request answers with a
            // TGetTicketCostResponse_V1 that carries a TTicketCost_V2.
            get { return 1; }
        }

        /// <summary>
        /// Ticket cost ID
        /// </summary>
        public AcmpGuid TicketCostId { get; set; }
    }
}
