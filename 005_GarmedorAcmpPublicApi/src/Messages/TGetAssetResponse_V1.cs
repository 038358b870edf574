/*
 * Four versions of the get-asset response share one message name. V1 and V2 carry an asset of type
 * TAsset_V1 or TAsset_V2, plus a list of TAssetLink_V1 links that starts empty.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetResponse")]
    public class TGetAssetResponse_V1 : PublicApiResponse
    {
        public TAsset_V1 Asset { get; set; }
        public List<TAssetLink_V1> AssetsLinks { get; set; } = new List<TAssetLink_V1>();
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAssetResponse")]
    public class TGetAssetResponse_V2 : PublicApiResponse
    {
        public TAsset_V2 Asset { get; set; }
        public List<TAssetLink_V1> AssetsLinks { get; set; } = new List<TAssetLink_V1>();
    }

    /// <summary>
    /// From V3 onward the response holds only the asset, as TAsset_V3 or TAsset_V4, with no link
    /// list. Code that reads AssetsLinks works with V1 and V2 only.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetResponse")]
    public class TGetAssetResponse_V3 : PublicApiResponse
    {
        public TAsset_V3 Asset { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAssetResponse")]
    public class TGetAssetResponse_V4 : PublicApiResponse
    {
        public TAsset_V4 Asset { get; set; }
    }
}
