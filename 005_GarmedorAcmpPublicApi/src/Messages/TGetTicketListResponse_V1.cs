using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketListResponse")]
    public class TGetTicketListResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// List of tickets
        /// </summary>
        public List<TTicketInfo_V2> Tickets { get; set; } = new List<TTicketInfo_V2>();
    }
}
