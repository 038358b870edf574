/*
 * Finds the tickets linked to one ticket. It sends a linked-tickets request for the criteria's
 * TicketId to the ACMP service and casts each returned ticket to a TicketInfo. InternalSearch is
 * the override of the base TextSearchHandler class.
 */
namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Garmedor.Acmp.App.Interfaces;
    using Garmedor.Acmp.App.Libs.Extensions;
    using Garmedor.Acmp.App.Libs.Models.Search;
    using Garmedor.Acmp.Data;
    using Garmedor.Acmp.PublicApi.Messages;
    using Garmedor.Logging;

    /// <summary>
    /// Responsible to search for the ticket links.
    /// </summary>
    public class LinkedTicketsSearchHandler : TextSearchHandler<TicketInfo, TicketLinksSearchCriteria>
    {
        private readonly IAcmpService acmpService;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkedTicketsSearchHandler"/> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILogger"/> to use</param>
        /// <param name="acmpService">The ACMP service to use</param>
        public LinkedTicketsSearchHandler(ILogger logger, IAcmpService acmpService)
            : base(logger)
        {
            this.acmpService = acmpService;
        }

        /// <inheritdoc />
        protected override async Task<(ErrorCode, IEnumerable<TicketInfo>)> InternalSearch(TicketLinksSearchCriteria searchCriteria)
        {
            // Recorded before the request, so it is set even when the request fails.
            this.LastExecutedSearch = searchCriteria;

            // The lambda turns the typed response into the result tuple of the search.
            return await this.acmpService.GetItemsAsync<TGetLinkedTicketsOfTicketResponse_V1, TicketInfo>(
                new TGetLinkedTicketsOfTicketRequest_V1 { TicketId = searchCriteria.TicketId },
                response =>
                    {
                        var tickets = new List<TicketInfo>();
                        foreach (var ticketInfo in response.Tickets)
                        {
                            tickets.Add((TicketInfo)ticketInfo);
                        }

                        // The conversion cannot report an error, so Ok is returned; an empty
                        // Tickets collection gives an empty sequence.
                        return Task.FromResult((ErrorCode.Ok, tickets.AsEnumerable()));
                    },
                this.Logger).ConfigureAwait(false);
        }
    }
}
