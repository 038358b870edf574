using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save contracts response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveContractsResponse")]
    public class TSaveContractsResponse_V1 : PublicApiResponse
    {
    }
}
