/*
 * Reply tagged ACMP GetDataVersionsResponse returning an array, not a list, of TDataVersion_V1
 * entries.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetDataVersionsResponse")]
    public class TGetDataVersionsResponse_V1 : PublicApiResponse
    {
        public TDataVersion_V1[] DataVersions { get; set; }
    }
}
