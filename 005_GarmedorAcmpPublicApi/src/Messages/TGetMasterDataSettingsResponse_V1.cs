/*
 * Reply tagged ACMP GetMasterDataSettingsResponse, derived from PublicApiDataResponse, holding one
 * TMasterDataSettings_V1 object.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetMasterDataSettingsResponse")]
    public class TGetMasterDataSettingsResponse_V1 : PublicApiDataResponse
    {
        public TMasterDataSettings_V1 MasterDataSettings { get; set; }
    }
}
