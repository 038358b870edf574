using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save battery request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveBattery")]
    public class TSaveBatteryRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. Battery holds one TBattery_V1, not a list, for the client named by
            // ClientId.
            get { return 1; }
        }

        /// <summary>
        /// Battery
        /// </summary>
        public TBattery_V1 Battery { get; set; }

        /// <summary>
        /// Client ID
        /// </summary>
        public AcmpGuid ClientId { get; set; }
    }
}
