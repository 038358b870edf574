/*
 * Reply tagged ACMP GetTicketCommentResponse holding one comment typed as TTicketComment_V2.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketCommentResponse")]
    public class TGetTicketCommentResponse_V1 : PublicApiResponse
    {
        public TTicketComment_V2 Comment { get; set; }
    }
}
