/*
 * Response to a delete-ticket-comment request. It carries nothing beyond the inherited ResultCode
 * and ResultMessage.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketCommentResponse")]
    public class TDeleteTicketCommentResponse_V1 : PublicApiResponse
    {
    }
}
