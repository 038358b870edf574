/*
 * Fetches the comment list of the ticket named in the search criteria by handing a
 * TGetCommentListOfTicketRequest_V1 and a converter to the shared GetItemsAsync call. The
 * converter copies each comment of the response into a list of TicketCommentInfo, and that list is
 * the search result.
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
    public class TicketCommentSearchHandler : TextSearchHandler<TicketCommentInfo, TicketCommentSearchCriteria>
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;

        public TicketCommentSearchHandler(IAcmpService acmpService, ILogger logger) : base(logger)
        {
            this.acmpService = acmpService;
            this.logger = logger;
        }

        protected override async Task<(ErrorCode, IEnumerable<TicketCommentInfo>)> InternalSearch(TicketCommentSearchCriteria searchCriteria)
        {
            var request = new TGetCommentListOfTicketRequest_V1 { TicketID = searchCriteria.TicketId };

            Task<(ErrorCode, IEnumerable<TicketCommentInfo>)> ConvertResultMethod(TGetCommentListOfTicketResponse_V1 response)
            {
                var items = new List<TicketCommentInfo>();
                foreach (var item in response.Comments)
                    items.Add(item);

                // The converter reports Ok for every response it receives, an empty comment list
                // included.
                return Task.FromResult((ErrorCode.Ok, items.AsEnumerable()));
            }

            return await acmpService.GetItemsAsync<TGetCommentListOfTicketResponse_V1, TicketCommentInfo>(request, ConvertResultMethod, Logger).ConfigureAwait(false);
        }
    }
}
