/*
 * Reply tagged ACMP GetCostCenterResponse, derived from PublicApiDataResponse, holding one cost
 * center as a TCostCenter_V1.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCostCenterResponse")]
    public class TGetCostCenterResponse_V1 : PublicApiDataResponse
    {
        public TCostCenter_V1 CostCenter { get; set; }
    }
}
