/*
 * Lists asset types, with the AcmpGuid Version from PublicApiDataResponse. Its list has no
 * initializer and stays null unless it is set.
 */
using System;

using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetTypeListResponse")]
    public class TGetAssetTypeListResponse_V1 : PublicApiDataResponse
    {
        public List<TAssetType_V1> AssetTypes { get; set; }
    }
}
