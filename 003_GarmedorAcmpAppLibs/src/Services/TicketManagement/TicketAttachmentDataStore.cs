/*
 * Deletes ticket attachments on the server and then removes their files from the local cache. The
 * request carries each attachment's DocumentId. Local files are deleted only after the server
 * reports success. Each file is deleted separately, so a failure is logged and does not stop the
 * remaining files or change the returned result.
 */
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Interfaces;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;

    /// <summary>
    /// Responsible to work with stored <see cref="TicketAttachment"/>s.
    /// </summary>
    public class TicketAttachmentDataStore : DetailProxyDataStore<IEnumerable<TicketAttachmentInfo>, TicketAttachment>,
        IDeleteableDataStore<TicketAttachmentInfo>
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketAttachmentDataStore"/> class.
        /// </summary>
        /// <param name="acmpService">The ACMP service</param>
        /// <param name="logger">The <see cref="ILogger"/> to use</param>
        public TicketAttachmentDataStore(IAcmpService acmpService, ILogger logger)
        {
            this.acmpService = acmpService;
            this.logger = logger;
        }

        /// <inheritdoc />
        public async Task<ErrorCode> DeleteItems(params TicketAttachmentInfo[] items)
        {
            var request = new TDeleteTicketAttachmentsRequest_V1();
            // Each attachment's DocumentId is converted to the API's AcmpGuid type to form the
            // list of ids to delete.
            request.AttachmentIds.AddRange(items.Select(x => (PublicApi.Data.AcmpGuid)x.DocumentId));

            var result = await this.acmpService.DeleteItemsAsync<TDeleteTicketAttachmentsResponse_V1, TicketAttachmentInfo>(
                             request,
                             items,
                             this.logger).ConfigureAwait(false);

            // Local copies are removed only after the server delete succeeds, so a failed server
            // delete keeps the cached files.
            if (result.IsSuccessful)
            {
                foreach (var ticketAttachmentInfo in items)
                {
                    // Each file gets its own try block, so one failing deletion does not stop the
                    // rest.
                    try
                    {
                        this.logger.LogDebug($"Deleting local file from cache: '{ticketAttachmentInfo.DocumentId}' : '{ticketAttachmentInfo.FileName}'");
                        TicketAttachmentHelper.DeleteFromLocalCache(this.acmpService, ticketAttachmentInfo.DocumentId, ticketAttachmentInfo.FileName);
                    }
                    catch (Exception exception)
                    {
                        this.logger.LogException(exception, "Failed to delete local file");
                    }
                }
            }

            // The returned code reflects only the server deletion, not the local cache cleanup.
            return result;
        }
    }
}
