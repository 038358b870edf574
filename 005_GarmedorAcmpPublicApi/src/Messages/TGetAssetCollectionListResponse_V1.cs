/*
 * Lists asset collections, with the AcmpGuid Version inherited from PublicApiDataResponse. Its
 * list starts empty rather than null, so callers can add items directly.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCollectionListResponse")]
    public class TGetAssetCollectionListResponse_V1 : PublicApiDataResponse
    {
        public List<TAssetCollectionInfo_V1> AssetCollections { get; set; } = new List<TAssetCollectionInfo_V1>();
    }
}
