/*
 * Response to a delete-cost-centers request. Only the inherited ResultCode and ResultMessage carry
 * its outcome.
 */
using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteCostCentersResponse")]
    public class TDeleteCostCentersResponse_V1 : PublicApiResponse
    {
    }
}
