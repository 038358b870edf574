/*
 * Response listing an asset's links as TAssetLink_V2 items, a different type from the
 * TAssetLink_V1 lists in the get-asset responses. The list is null unless it is set.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetLinkListOfAssetResponse")]
    public class TGetAssetLinkListOfAssetResponse_V1 : PublicApiResponse
    {
        public List<TAssetLink_V2> AssetLinks { get; set; }
    }
}
