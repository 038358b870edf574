using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Get ticket list of asset request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetTicketListOfAsset")]
    public class TGetTicketListOfAssetRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1; Id is the device whose tickets come back as TTicketInfo_V2 entries in
            // TGetTicketListOfAssetResponse_V1.
            get { return 1; }
        }

        /// <summary>
        /// Device ID
        /// </summary>
        public AcmpGuid Id { get; set; }
    }
}
