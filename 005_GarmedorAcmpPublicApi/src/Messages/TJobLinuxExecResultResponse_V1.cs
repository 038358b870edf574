using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux exec result response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxExecResultResponse")]
    public class TJobLinuxExecResultResponse_V1 : PublicApiResponse
    {
    }
}
