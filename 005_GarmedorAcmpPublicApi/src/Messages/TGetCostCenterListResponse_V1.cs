/*
 * Reply tagged ACMP GetCostCenterListResponse, derived from PublicApiDataResponse, returning the
 * cost centers as a list of TCostCenterInfo_V1.
 */
using System;
using System.Collections.Generic;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCostCenterListResponse")]
    public class TGetCostCenterListResponse_V1 : PublicApiDataResponse
    {
        public List<TCostCenterInfo_V1> CostCenters { get; set; }
    }
}
