using System;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux update response
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxUpdateResponse")]
    public class TJobLinuxUpdateResponse_V1 : PublicApiResponse
    {
    }
}
