using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket working time list request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketWorkingTimeList")]
    public class TGetTicketWorkingTimeListRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; TicketId picks whose working times come back in WorkingTimeList.
            get { return 1; }
        }

        /// <summary>
        /// Ticket ID
        /// </summary>
        public AcmpGuid TicketId { get; set; }
    }
}
