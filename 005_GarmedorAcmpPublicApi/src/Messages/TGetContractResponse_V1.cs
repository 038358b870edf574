/*
 * Reply tagged ACMP GetContractResponse that holds one contract as a TContract_V1 record.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContractResponse")]
    public class TGetContractResponse_V1 : PublicApiDataResponse
    {
        public TContract_V1 Contract { get; set; }
    }
}
