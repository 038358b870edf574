/*
 * Lists the costs booked on the ticket named in the search criteria. It sends a
 * TGetTicketCostListRequest_V1 through the shared GetItemsAsync call, and a local converter
 * collects each cost of the response into the result list.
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
    public class TicketCostSearchHandler : TextSearchHandler<TicketCost, TicketCostSearchCriteria>
    {
        private readonly IAcmpService acmpService;
        public TicketCostSearchHandler(ILogger logger, IAcmpService acmpService) : base(logger)
        {
            this.acmpService = acmpService;
        }

        protected override Task<(ErrorCode, IEnumerable<TicketCost>)> InternalSearch(TicketCostSearchCriteria searchCriteria)
        {
            return acmpService.GetItemsAsync<TGetTicketCostListResponse_V1, TicketCost>(new TGetTicketCostListRequest_V1 { TicketId = searchCriteria.TicketId }, ConvertResultMethod, Logger);

            // This local function is declared after the return statement, which C# allows because
            // local functions are in scope throughout the method.
            Task<(ErrorCode, IEnumerable<TicketCost>)> ConvertResultMethod(TGetTicketCostListResponse_V1 response)
            {
                var items = new List<TicketCost>();
                foreach (var item in response.TicketCostList)
                    items.Add(item);

                // The converter reports Ok for every response it receives, including an empty cost
                // list.
                return Task.FromResult((ErrorCode.Ok, items.AsEnumerable()));
            }
        }
    }
}
