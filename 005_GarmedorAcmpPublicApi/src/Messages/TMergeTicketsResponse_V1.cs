using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Merge tickets response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "MergeTicketsResponse")]
    public class TMergeTicketsResponse_V1 : PublicApiResponse
    {
    }
}
