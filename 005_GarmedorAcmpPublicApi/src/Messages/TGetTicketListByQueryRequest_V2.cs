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
    public class TGetTicketListByQueryRequest_V2 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 2. It shares the "GetTicketListByQuery" name with V1 and has the same
            // fields; only this number tells the two apart.
            get { return 2; }
        }

        /// <summary>
        /// ID of query that must be executed
        /// </summary>
        public AcmpGuid QueryId { get; set; }
    }
}
