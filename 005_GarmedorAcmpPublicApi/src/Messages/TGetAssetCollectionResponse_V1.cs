/*
 * Two versions of the get-asset-collection response share one message name and the AcmpGuid
 * Version from PublicApiDataResponse. They differ only in the type of AssetCollection they carry,
 * TAssetCollection_V1 or TAssetCollection_V2.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollectionResponse")]
    public class TGetAssetCollectionResponse_V1 : PublicApiDataResponse
    {
        public TAssetCollection_V1 AssetCollection { get; set; }
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollectionResponse")]
    public class TGetAssetCollectionResponse_V2 : PublicApiDataResponse
    {
        public TAssetCollection_V2 AssetCollection { get; set; }
    }
}
