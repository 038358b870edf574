/*
 * Reply under the same GetLocationResponse tag as TGetLocationResponse_V1, with Location typed as
 * TLocation_V2.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetLocationResponse")]
    public class TGetLocationResponse_V2 : PublicApiDataResponse
    {
        public TLocation_V2 Location { get; set; }
    }
}
