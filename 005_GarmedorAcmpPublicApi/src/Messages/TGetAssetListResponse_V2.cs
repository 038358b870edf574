/*
 * Two versions of the asset-list response share one message name. V2 holds TAssetInfo_V1 items and
 * V3 holds TAssetInfo_V2 items. Both lists start empty, so a reader gets an empty list, not null,
 * when no assets were added.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetListResponse")]
    public class TGetAssetListResponse_V2 : PublicApiResponse
    {
        public List<TAssetInfo_V1> Assets { get; set; } = new List<TAssetInfo_V1>();
    }

    [Serializable]
    [IcqlMessage("ACMP", "GetAssetListResponse")]
    public class TGetAssetListResponse_V3 : PublicApiResponse
    {
        public List<TAssetInfo_V2> Assets { get; set; } = new List<TAssetInfo_V2>();
    }
}
