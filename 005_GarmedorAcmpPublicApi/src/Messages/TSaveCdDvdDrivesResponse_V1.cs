using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Save Cd/Dvd drives response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "SaveCdDvdDrivesResponse")]
    public class TSaveCdDvdDrivesResponse_V1 : PublicApiResponse
    {
    }
}
