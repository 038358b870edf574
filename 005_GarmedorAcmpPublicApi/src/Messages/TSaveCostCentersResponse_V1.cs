using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save cost centers response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCostCentersResponse")]
    public class TSaveCostCentersResponse_V1 : PublicApiResponse
    {
    }
}
