/*
 * Reply under the same GetTicketCommentResponse tag as the first version, with Comment typed as
 * TTicketComment_V3.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCommentResponse")]
    public class TGetTicketCommentResponse_V2 : PublicApiResponse
    {
        public TTicketComment_V3 Comment { get; set; }
    }
}
