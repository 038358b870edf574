/*
 * Version 2 request under the same GetTicketComment tag, with the same CommentId and GetPlainText
 * fields and only Version changed.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketComment")]
    public class TGetTicketCommentRequest_V2 : PublicApiRequest
    {
        public override int Version => 2;
        public AcmpGuid CommentId { get; set; }
        public bool GetPlainText { get; set; }
    }
}
