using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket working time request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketWorkingTime")]
    public class TGetTicketWorkingTimeRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; WorkingTimeID names a single entry, not a ticket. For a whole ticket,
            // use the list request instead.
            get { return 1; }
        }

        /// <summary>
        /// ID of a working time that must be returned
        /// </summary>
        public AcmpGuid WorkingTimeID { get; set; }
    }
}
