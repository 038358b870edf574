/*
 * Loads and saves helpdesk tickets through IAcmpService. GetItem loads the helpdesk settings,
 * fetches the ticket, searches its attachments, and then resolves category, impact, state,
 * resolution and priority ids against the settings lists. SaveItems searches the ticket's existing
 * attachments, converts the HTML description from app image syntax back to the server's syntax,
 * and sends a V3 or V4 save request. The attachment search result determines whether embedded
 * images can be rewritten in either direction.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Threading.Tasks;
    using Interfaces;
    using PublicApi.Messages;
    using Garmedor.Acmp.PublicApi.Data;
    using Garmedor.Logging;
    using Extensions;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.App.Libs.Models.Search;
    using Garmedor.Acmp.App.Interfaces;

    public class HdTicketDataStore : IDataStore, IItemDataStore<Ticket>, ISaveableDataStore<Ticket>
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;
        private readonly IHelpdeskSettings helpdeskSettings;
        private readonly TicketAttachmentSearchHandler ticketAttachmentSearchHandler;

        public HdTicketDataStore(IAcmpService acmpService, ILogger logger, IHelpdeskSettings helpdeskSettings, TicketAttachmentSearchHandler ticketAttachmentSearchHandler)
        {
            this.acmpService = acmpService;
            this.logger = logger;
            this.helpdeskSettings = helpdeskSettings;
            this.ticketAttachmentSearchHandler = ticketAttachmentSearchHandler;
        }

        /// <summary>
        /// The settings are loaded before the request, so the id lookups in the callback use
        /// current lists.
        /// </summary>
        public async Task<(ErrorCode, Ticket)> GetItem(Guid id)
        {
            using (this.logger.TrackMethod())
            {
                // The settings lists are read in the callback, so they are loaded first.
                await this.helpdeskSettings.LoadAsync().ConfigureAwait(false);
                return await this.acmpService.GetItemAsync<TGetTicketResponse_V3, Ticket>(
                    new TGetTicketRequest_V3
                    {
                        ID = id
                    },
                    id,
                    this.logger,
                    async (_, response) =>
                    {
                        // A failed server response makes the callback return null instead of a
                        // ticket.
                        if (response.AcmpErrorCode.IsSuccessful)
                        {
                            (ErrorCode Error, IEnumerable<TicketAttachmentInfo> TicketAttachments) attachmentResponse = await this.ticketAttachmentSearchHandler.Search(new TicketAttachmentSearchCriteria
                            {
                                TicketId = id
                            }).ConfigureAwait(false);

                            var ticket = (Ticket)response.Ticket;
                            // If the attachment search fails, the description keeps the server's
                            // image syntax unchanged.
                            if (attachmentResponse.Error.IsSuccessful)
                            {
                                ticket.HtmlDescription = HdEmbeddedImageHelper.ReplaceAcmpSyntaxWithAppSyntax(
                                    this.logger, ticket.HtmlDescription,
                                    attachmentResponse.TicketAttachments);
                            }

                            // Category, impact and state are set only when the server sent an id.
                            // An id with no match in the settings list leaves the property null.
                            if (!response.Ticket.CategoryId.IsNull)
                            {
                                ticket.Category = this.helpdeskSettings.Categories.FirstOrDefault(x => x.Id.Equals((Guid) response.Ticket.CategoryId));
                            }

                            if (!response.Ticket.ImpactId.IsNull)
                            {
                                ticket.Impact = this.helpdeskSettings.Impacts.FirstOrDefault(x => x.Id.Equals((Guid)response.Ticket.ImpactId));
                            }

                            if (!response.Ticket.StateId.IsNull)
                            {
                                ticket.State = this.helpdeskSettings.States.FirstOrDefault(x => x.Id.Equals((Guid)response.Ticket.StateId));
                            }

                            // "NO_RESOLUTION" maps to NoResolution. Any other non-empty value is
                            // parsed as a Guid. An empty value or an id not found in the settings
                            // falls back to the resolution marked as default, or null if none is marked.
                            ticket.Resolution =
                                string.IsNullOrEmpty(response.Ticket.ResolutionId)
                                    ? this.helpdeskSettings.Resolutions.FirstOrDefault(x => x.IsDefaultResolution)
                                    : response.Ticket.ResolutionId.Equals("NO_RESOLUTION")
                                    ? TicketResolution.NoResolution
                                    : this.helpdeskSettings.Resolutions.FirstOrDefault(x => x.Id.Equals(Guid.Parse(response.Ticket.ResolutionId))) ?? this.helpdeskSettings.Resolutions.FirstOrDefault(x => x.IsDefaultResolution);

                            // Priority has no null check: the id is compared directly, and a
                            // missing match gives null.
                            ticket.Priority = this.helpdeskSettings.Priorities.FirstOrDefault(x => x.Id.Equals(response.Ticket.PriorityId));

                            return ticket;
                        }

                        return null;
                    })
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Expects at least one item; only the first ticket is logged and sent, and the whole array
        /// is passed to SaveItemsAsync.
        /// </summary>
        public async Task<ErrorCode> SaveItems(params Ticket[] items)
        {
            using (this.logger.TrackMethod())
            {
                var item = items[0];
                this.logger.LogObject(item);

                // Runs before the description is converted, passing null as the fourth argument
                // and the ticket's new attachments.
                HdEmbeddedImageHelper.RemoveUnreferencedAttachments(this.acmpService, this.logger, item.HtmlDescription, null, item.NewAttachments);

                // Stays empty if the attachment search fails. In that case only the new
                // attachments are available to the syntax conversion.
                var ticketAttachments = new List<TicketAttachmentInfo>();

                (ErrorCode Error, IEnumerable<TicketAttachmentInfo> TicketAttachments) ticketAttachmentSearchResponse = await this.ticketAttachmentSearchHandler.Search(new TicketAttachmentSearchCriteria
                {
                    TicketId = item.Id
                }).ConfigureAwait(false);

                if (ticketAttachmentSearchResponse.Error.IsSuccessful)
                {
                    ticketAttachments.AddRange(ticketAttachmentSearchResponse.TicketAttachments);
                }

                // A ticket without a template id is sent as a V3 request built from TTicket_V2;
                // any ticket with a template id goes out as a V4 request built from TTicket_V4.
                if (item.TemplateId == null)
                {
                    var request = new TSaveTicketRequest_V3();
                    request.Ticket = (TTicket_V2)item;
                    // The conversion is applied to the request's copy of the ticket, using the
                    // found attachments together with the ticket's new attachments.
                    request.Ticket.HtmlDescription = HdEmbeddedImageHelper.ReplaceAppSyntaxWithAcmpSyntax(this.logger, request.Ticket.HtmlDescription, ticketAttachments, item.NewAttachments);
                    return await this.acmpService
                        .SaveItemsAsync<TSaveTicketResponse_V3, Ticket>(request, items, this.logger)
                        .ConfigureAwait(false);
                }

                var requestV4 = new TSaveTicketRequest_V4();
                requestV4.Ticket = (TTicket_V4)item;
                // Uses the same conversion as the V3 path, applied here to the V4 ticket's
                // description.
                requestV4.Ticket.HtmlDescription = HdEmbeddedImageHelper.ReplaceAppSyntaxWithAcmpSyntax(this.logger, requestV4.Ticket.HtmlDescription, ticketAttachments, item.NewAttachments);
                return await this.acmpService
                        .SaveItemsAsync<TSaveTicketResponse_V4, Ticket>(requestV4, items, this.logger)
                        .ConfigureAwait(false);
            }
        }
    }
}
