/*
 * Lists the tickets returned by a stored query and fills in each ticket's state from the helpdesk
 * settings. The settings are loaded first, and a loading error is returned with an empty list
 * without querying the server. A local converter casts each ticket of the response to TicketInfo
 * and looks up its state by id in the loaded states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public class TicketQuerySearchHandler : TextSearchHandler<TicketInfo, QuerySearchCriteria>
    {
        private readonly IHelpdeskSettings helpdeskSettings;
        private readonly IAcmpService acmpService;

        public TicketQuerySearchHandler(ILogger logger, IAcmpService acmpService, IHelpdeskSettings helpdeskSettings) : base(logger)
        {
            this.acmpService = acmpService;
            this.helpdeskSettings = helpdeskSettings;
        }

        protected override async Task<(ErrorCode, IEnumerable<TicketInfo>)> InternalSearch(QuerySearchCriteria searchCriteria)
        {
            // The settings must be loaded before the request because the converter reads
            // helpdeskSettings.States.
            var helpdeskConfigurationError = await helpdeskSettings.LoadAsync().ConfigureAwait(false);
            if (helpdeskConfigurationError.IsError)
                return (helpdeskConfigurationError, Array.Empty<TicketInfo>());

            var request = new TGetTicketListByQueryRequest_V2 { QueryId = searchCriteria.QueryId };

            Task<(ErrorCode, IEnumerable<TicketInfo>)> ConvertResultMethod(TGetTicketListByQueryResponse_V2 response)
            {
                var tmp = new List<TicketInfo>();
                foreach (var ticketInfo in response.TicketList)
                {
                    // The explicit cast builds the app-side TicketInfo from the API ticket, and
                    // the state is attached to that copy.
                    var target = (TicketInfo)ticketInfo;
                    // A ticket without a state id keeps a null State. An id that matches none of
                    // the loaded states also yields null through FirstOrDefault: a ticket whose
                    // state id is missing from States ends up with State == null.
                    if (!ticketInfo.StateId.IsNull)
                        target.State = helpdeskSettings.States.FirstOrDefault(x => x.Id.Equals((Guid)ticketInfo.StateId));

                    tmp.Add(target);
                }

                return Task.FromResult((ErrorCode.Ok, tmp.AsEnumerable()));
            }

            return await acmpService.GetItemsAsync<TGetTicketListByQueryResponse_V2, TicketInfo>(request, ConvertResultMethod, Logger).ConfigureAwait(false);
        }
    }
}
