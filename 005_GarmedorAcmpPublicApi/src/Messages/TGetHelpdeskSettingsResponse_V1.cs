/*
 * Reply tagged ACMP GetHelpdeskSettingsResponse, derived from PublicApiDataResponse, holding a
 * THelpdeskSettings_V1 object.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetHelpdeskSettingsResponse")]
    public class TGetHelpdeskSettingsResponse_V1 : PublicApiDataResponse
    {
        public THelpdeskSettings_V1 HelpdeskSettings { get; set; }
    }
}
