/*
 * Loads the attachment list of one ticket from the server through the shared GetItemsAsync call,
 * using the ticket id from the criteria. A local converter turns each attachment of the response
 * into a TicketAttachment. The search criteria are recorded as the last executed search before the
 * request is sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public class TicketAttachmentSearchHandler : TextSearchHandler<TicketAttachmentInfo, TicketAttachmentSearchCriteria>
    {
        private readonly ILogger logger;
        private readonly IAcmpService acmpService;

        public TicketAttachmentSearchHandler(IAcmpService acmpService, ILogger logger) : base(logger)
        {
            this.logger = logger;
            this.acmpService = acmpService;
        }

        protected override async Task<(ErrorCode, IEnumerable<TicketAttachmentInfo>)> InternalSearch(TicketAttachmentSearchCriteria searchCriteria)
        {
            // The criteria are stored before the request, so they are recorded even if the request
            // then fails.
            LastExecutedSearch = searchCriteria;

            var request = new TGetTicketAttachmentsRequest_V1 { TicketID = searchCriteria.TicketId };
            Task<(ErrorCode, IEnumerable<TicketAttachmentInfo>)> ConvertResultMethod(TGetTicketAttachmentsResponse_V1 response)
            {
                var tmp = new List<TicketAttachmentInfo>();
                foreach (var a in response.AttachmentList)
                    tmp.Add((TicketAttachment)a);

                // The converter reports Ok for every response it receives, including an empty
                // attachment list.
                return Task.FromResult((ErrorCode.Ok, tmp.AsEnumerable()));
            }

            return await acmpService.GetItemsAsync<TGetTicketAttachmentsResponse_V1, TicketAttachmentInfo>(request, ConvertResultMethod, Logger).ConfigureAwait(false);
        }
    }
}
