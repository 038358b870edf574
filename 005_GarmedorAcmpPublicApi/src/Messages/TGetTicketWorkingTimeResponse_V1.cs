using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket working time response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketWorkingTimeResponse")]
    public class TGetTicketWorkingTimeResponse_V1 : PublicApiResponse
    {
        /// <summary>
        /// Working time
        /// </summary>
        public TTicketWorkingTime_V1 WorkingTime { get; set; }
    }
}
