using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Merge tickets request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "MergeTickets")]
    public class TMergeTicketsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. The two IDs are not interchangeable: the source ticket is deleted and
            // its activities are kept, while the target ticket survives the merge.
            get { return 1; }
        }

        /// <summary>
        /// ID of the source ticket (ticket that will be deleted after merge - the activities will be kept)
        /// </summary>
        public AcmpGuid SourceTicketId { get; set; }

        /// <summary>
        /// ID of the target ticket (kept after merge)
        /// </summary>
        public AcmpGuid TargetTicketId { get; set; }
    }
}
