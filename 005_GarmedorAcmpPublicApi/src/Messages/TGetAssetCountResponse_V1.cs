/*
 * Response that carries the asset count as a plain int, next to the inherited result code and
 * message.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "GetAssetCountResponse")]
    public class TGetAssetCountResponse_V1 : PublicApiResponse
    {
        public int Count { get; set; }
    }
}
