using Garmedor.Acmp.PublicApi.Data;
using System;
using Garmedor.Sis.Sics.Icql;
using System.Collections.Generic;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save assets request message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveAssets")]
    public class TSaveAssetsRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// Version of save assets request message
        /// </summary>
        public override int Version
        {
            // Fixed at 1. Assets has a private setter, so callers fill the list that starts empty
            // and cannot replace it.
            get { return 1; }
        }

        /// <summary>
        /// List of assets
        /// </summary>
        public List<TAsset_V1> Assets { get; private set; } = new List<TAsset_V1>();
    }
}
