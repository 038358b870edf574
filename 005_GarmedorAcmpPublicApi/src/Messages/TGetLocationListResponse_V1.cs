/*
 * Reply tagged ACMP GetLocationListResponse, derived from PublicApiDataResponse, returning the
 * locations as a list of TLocationInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLocationListResponse")]
    public class TGetLocationListResponse_V1 : PublicApiDataResponse
    {
        public List<TLocationInfo_V1> Locations { get; set; }
    }
}
