/*
 * Version 1 request tagged ACMP GetTicketComment that selects one comment by AcmpGuid and sets a
 * GetPlainText flag, false by default.
 */
using System;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    [Serializable, IcqlMessage("ACMP", "GetTicketComment")]
    public class TGetTicketCommentRequest_V1 : PublicApiRequest
    {
        public override int Version => 1;
        public AcmpGuid CommentId { get; set; }
        public bool GetPlainText { get; set; }
    }
}
