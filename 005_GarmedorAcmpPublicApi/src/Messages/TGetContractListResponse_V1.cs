/*
 * Reply tagged ACMP GetContractListResponse, derived from PublicApiDataResponse, returning the
 * contracts as a list of TContractInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetContractListResponse")]
    public class TGetContractListResponse_V1 : PublicApiDataResponse
    {
        public List<TContractInfo_V1> Contracts { get; set; }
    }
}
