using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Lend assets response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "LendAssetsResponse")]
    public class TLendAssetsResponse_V1 : PublicApiResponse
    {
    }
}
