/*
 * Response with application settings: a currency code, whether inventory numbers are generated
 * automatically, and the asset states. The list has no initializer, so it stays null unless it is
 * set.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAcmpAppSettingsResponse")]
    public class TGetAcmpAppSettingsResponse_V1 : PublicApiResponse
    {
        public string CurrencyCode { get; set; }
        public bool AutoGenerateInventoryNumber { get; set; }
        public List<TAssetState_V1> AssetStates { get; set; }
    }
}
