/*
 * Reply under the same GetCostCenterResponse tag as the first version, with CostCenter typed as
 * TCostCenter_V2 instead.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetCostCenterResponse")]
    public class TGetCostCenterResponse_V2 : PublicApiDataResponse
    {
        public TCostCenter_V2 CostCenter { get; set; }
    }
}
