using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save cost centers response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCostCentersResponse")]
    public class TSaveCostCentersResponse_V2 : PublicApiResponse
    {
    }
}
