/*
 * Reply under the same GetHelpdeskSettingsResponse tag as the first version, holding a
 * THelpdeskSettings_V2 object instead.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetHelpdeskSettingsResponse")]
    public class TGetHelpdeskSettingsResponse_V2 : PublicApiDataResponse
    {
        public THelpdeskSettings_V2 HelpdeskSettings { get; set; }
    }
}
