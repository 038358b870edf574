using System;

using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Sis.Sics.Icql;

namespace Garmedor.Acmp.PublicApi.Messages
{
    /// <summary>
    /// Deletes a single ticket comment, named by its id.
    /// </summary>
    [Serializable]
    [IcqlMessage("ACMP", "DeleteTicketComment")]
    public class TDeleteTicketCommentRequest_V1 : PublicApiRequest
    {
        /// <summary>
        /// <para>The ID (shown as Guid) of the comment to be deleted.</para>
        /// </summary>
        public AcmpGuid CommentId { get; set; }

        /// <summary>
        /// Message version 1 of DeleteTicketComment.
        /// </summary>
        public override int Version => 1;
    }
}
