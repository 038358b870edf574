using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Lend assets request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LendAssets")]
    public class TLendAssetsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. LendAssets starts as an empty list, so a request with no entries carries
            // an empty list rather than null.
            get { return 1; }
        }

        /// <summary>
        /// List of devices that must be lent
        /// </summary>
        public List<TLendAsset_V1> LendAssets { get; set; } = new List<TLendAsset_V1>();
    }
}
