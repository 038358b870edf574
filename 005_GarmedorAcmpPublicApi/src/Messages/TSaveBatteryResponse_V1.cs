using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save battery response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveBatteryResponse")]
    public class TSaveBatteryResponse_V1 : PublicApiResponse
    {
    }
}
