/*
 * Lists the tickets of one asset and fills in each ticket's State object from the cached helpdesk
 * settings. The settings are loaded, or refreshed if their version changed, before tickets are
 * requested, so States is filled when the response is converted. If loading fails, the search ends
 * with that error and an empty list, and no ticket request is sent.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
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

    /// <summary>
    /// The <see cref="TicketAssetSearchHandler"/> is responsible to search the <see cref="TicketInfo"/> for the asset.
    /// </summary>
    public class TicketAssetSearchHandler : TextSearchHandler<TicketInfo, TicketAssetSearchCriteria>
    {
        private readonly IAcmpService acmpService;
        /// <summary>
        /// Source of the TicketStatus objects assigned to each returned ticket.
        /// </summary>
        private readonly IHelpdeskSettings helpdeskSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketAssetSearchHandler"/> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILogger"/> to use</param>
        /// <param name="acmpService">The ACMP service to use</param>
        /// <param name="helpdeskSettings">The helpdeskSettings</param>
        public TicketAssetSearchHandler(ILogger logger, IAcmpService acmpService, IHelpdeskSettings helpdeskSettings)
            : base(logger)
        {
            this.acmpService = acmpService;
            this.helpdeskSettings = helpdeskSettings;
        }

        /// <inheritdoc />
        protected override async Task<(ErrorCode, IEnumerable<TicketInfo>)> InternalSearch(TicketAssetSearchCriteria searchCriteria)
        {
            // Must run before the lambda reads States, which is null until the first successful
            // load.
            var result = await this.helpdeskSettings.LoadAsync().ConfigureAwait(false);
            if (result.IsError)
            {
                // Returns the settings error together with an empty result instead of asking for
                // tickets.
                return (result, Array.Empty<TicketInfo>());
            }

            return await this.acmpService.GetItemsAsync<TGetTicketListOfAssetResponse_V1, TicketInfo>(
                new TGetTicketListOfAssetRequest_V1 { Id = searchCriteria.AssetId },
                response =>
                    {
                        var tickets = new List<TicketInfo>();
                        foreach (var ticketInfo in response.Tickets)
                        {
                            var toAdd = (TicketInfo)ticketInfo;
                            // Only tickets that carry a state id get a lookup; FirstOrDefault
                            // leaves State null when no cached status has that id.
                            if (!ticketInfo.StateId.IsNull)
                            {
                                toAdd.State = this.helpdeskSettings.States.FirstOrDefault(x => x.Id.Equals((Guid)ticketInfo.StateId));
                            }

                            tickets.Add(toAdd);
                        }

                        // Every returned ticket is added, whether or not a state was found, and
                        // the result is always Ok.
                        return Task.FromResult((ErrorCode.Ok, tickets.AsEnumerable()));
                    },
                this.Logger).ConfigureAwait(false);
        }
    }
}
