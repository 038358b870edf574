using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save assets response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveAssetsResponse")]
    public class TSaveAssetsResponse_V1 : PublicApiResponse
    {
    }
}
