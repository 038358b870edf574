/*
 * Reply tagged ACMP GetLocationResponse that holds one location as a TLocation_V1 record.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLocationResponse")]
    public class TGetLocationResponse_V1 : PublicApiDataResponse
    {
        public TLocation_V1 Location { get; set; }
    }
}
