using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Return assets request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "ReturnAssets")]
    public class TReturnAssetsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. ReturnAssets starts as an empty list and has a public setter, so callers
            // may replace the list as a whole.
            get { return 1; }
        }

        /// <summary>
        /// List of return asset messages
        /// </summary>
        public List<TReturnAsset_V1> ReturnAssets { get; set; } = new List<TReturnAsset_V1>();
    }
}
