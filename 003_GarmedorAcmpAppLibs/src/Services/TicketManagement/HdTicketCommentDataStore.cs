/*
 * Reads, saves and deletes single ticket comments through IAcmpService. Each method wraps its work
 * in a logger tracking scope and builds a versioned request. Comment text is converted between the
 * server's embedded image syntax and the app's syntax in both directions: GetItem converts to app
 * syntax after loading, and SaveItems converts back before sending. Only the first element of a
 * params array is put into a request, so callers pass one comment at a time.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;
    using Models.Search;


    public class HdTicketCommentDataStore : IDataStore,
        IItemDataStore<TicketComment>,
        IDeleteableDataStore<TicketCommentInfo>,
        ISaveableDataStore<TicketComment>
    {
        private readonly ILogger logger;

        private readonly IAcmpService acmpService;

        public HdTicketCommentDataStore(ILogger logger, IAcmpService acmpService)
        {
            this.logger = logger;
            this.acmpService = acmpService;
        }
        /// <summary>
        /// Expects at least one item; only the first item's id is set on the request, while the
        /// whole array is handed to DeleteItemsAsync.
        /// </summary>
        public async Task<ErrorCode> DeleteItems(params TicketCommentInfo[] items)
        {
            using (this.logger.TrackMethod())
            {
                var request = new TDeleteTicketCommentRequest_V1();
                request.CommentId = items[0].Id;
                return await this.acmpService.DeleteItemsAsync<TDeleteTicketCommentResponse_V1, TicketCommentInfo>(request,
                    items, this.logger).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, TicketComment)> GetItem(Guid id)
        {
            using (this.logger.TrackMethod())
            {
                return await this.acmpService.GetItemAsync<TGetTicketCommentResponse_V2, TicketComment>(
                    new TGetTicketCommentRequest_V2
                    {
                        CommentId = id
                    },
                    id,
                    this.logger,
                    (_, response) =>
                    {
                        // On success the comment's own attachment links are used to rewrite its
                        // text into app image syntax. On failure the callback yields null instead
                        // of a comment.
                        if (response.AcmpErrorCode.IsSuccessful)
                        {
                            var comment = (TicketComment)response.Comment;
                            comment.CommentText = HdEmbeddedImageHelper.ReplaceAcmpSyntaxWithAppSyntax(
                                this.logger, comment.CommentText,
                                comment.AttachmentLinks);

                            return Task.FromResult(comment);
                        }
                        
                        return Task.FromResult((TicketComment) null);
                    })
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Expects at least one item; only the first comment and its working time are placed in the
        /// request, and the whole array is passed on to SaveItemsAsync.
        /// </summary>
        public async Task<ErrorCode> SaveItems(params TicketComment[] items)
        {
            using (this.logger.TrackMethod())
            {
                var request = new TSaveTicketCommentRequest_V2();
                var comment = items[0];
                request.Comment = comment;
                request.WorkingTime = comment.WorkingTime;

                if (request.Comment.AttachmentLinks != null)
                {
                    //All new attachments need a new id, because we will remove attachments from "old" comments
                    foreach (var ticketAttachmentInfo in request.Comment.AttachmentLinks)
                    {
                        ticketAttachmentInfo.Id = Guid.NewGuid();
                    }

                    // The text is converted back to the server's syntax only when attachment links
                    // exist, after the links have received their new ids.
                    request.Comment.CommentText = HdEmbeddedImageHelper.ReplaceAppSyntaxWithAcmpSyntax(this.logger,
                        request.Comment.CommentText, comment.AttachmentLinks, comment.NewTicketAttachments);
                }
                //Set NewTicketAttachments to null to prevent duplication on server. We need NewTicketAttachments only to exchange attachment data between view model and datastore
                comment.NewTicketAttachments = null;

                // NewTicketAttachments has already been cleared on the same comment object that
                // the request carries.
                return await this.acmpService.SaveItemsAsync<TSaveTicketCommentResponse_V2, TicketComment>(request, items, this.logger).ConfigureAwait(false);
            }
        }
    }
}
