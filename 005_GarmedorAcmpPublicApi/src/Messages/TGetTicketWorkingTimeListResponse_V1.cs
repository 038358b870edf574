using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket working time list response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketWorkingTimeListResponse")]
    public class TGetTicketWorkingTimeListResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// List of ticket working times
        /// </summary>
        public List<TTicketWorkingTime_V1> WorkingTimeList { get; set; }
    }
}
