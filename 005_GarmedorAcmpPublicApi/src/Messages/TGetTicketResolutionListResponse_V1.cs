using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket resolution list response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketResolutionListResponse")]
    public class TGetTicketResolutionListResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// List of all ticket resolutions
        /// </summary>
        public List<TTicketResolution_V1> Resolutions { get; set; }
    }
}
