using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Reopen ticket response message
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "ReopenTicketResponse")]
    public class TReopenTicketResponse_V1 : PublicApiResponse
    {
    }
}
