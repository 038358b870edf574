/*
 * Reply tagged ACMP GetQueryListResponse, derived from PublicApiDataResponse, returning a list of
 * TQueryDataInfo_V1 entries.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetQueryListResponse")]
    public class TGetQueryListResponse_V1 : PublicApiDataResponse
    {
        public List<TQueryDataInfo_V1> QueryList { get; set; }
    }
}
