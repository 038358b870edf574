using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save bios data response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveBiosDataResponse")]
    public class TSaveBiosDataResponse_V1 : PublicApiResponse
    {
    }
}
