using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Return assets response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "ReturnAssetsResponse")]
    public class TReturnAssetsResponse_V1 : PublicApiResponse
    {
    }
}
