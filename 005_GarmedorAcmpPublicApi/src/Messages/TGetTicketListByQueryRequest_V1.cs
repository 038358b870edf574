using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list by query request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketListByQuery")]
    public class TGetTicketListByQueryRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. The V2 class shares the "GetTicketListByQuery" name, so this number is
            // what tells the two shapes apart.
            get { return 1; }
        }

        /// <summary>
        /// ID of query that must be executed
        /// </summary>
        public AcmpGuid QueryId { get; set; }
    }
}
