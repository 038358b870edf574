using Garmedor.Acmp.PublicApi.Data;
using System;
using System.Collections.Generic;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list by query response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketListByQueryResponse")]
    public class TGetTicketListByQueryResponse_V2 : PublicApiDataResponse
    {
        /// <summary>
        /// List of (important) ticket fields
        /// </summary>
        public List<TTicketInfo_V2> TicketList { get; set; }
    }
}
