using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list of asset response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketListOfAssetResponse")]
    public class TGetTicketListOfAssetResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// List of ticket
        /// </summary>
        public List<TTicketInfo_V2> Tickets { get; set; }
    }
}
