using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Job linux add response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "JobLinuxAddResponse")]
    public class TJobLinuxAddResponse_V1 : PublicApiResponse
    {
    }
}
