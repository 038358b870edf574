/*
 * Supplies InternalSearch for the text search base class. It requests the working time entries of
 * one ticket and converts each V1 record into a TicketWorkingTime. Only the TicketId of the
 * criteria is used here.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    /// <summary>
    /// ISearchHandler implementation for getting TicketWorkingTimes.
    /// </summary>
    public class TicketWorkingTimeSearchHandler : TextSearchHandler<TicketWorkingTime, TicketWorkingTimeSearchCriteria>
    {
        private readonly IAcmpService acmpService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketWorkingTimeSearchHandler"/> class.
        /// </summary>
        /// <param name="logger">Logger.</param>
        /// <param name="acmpService">The acmp service.</param>
        public TicketWorkingTimeSearchHandler(ILogger logger, IAcmpService acmpService)
            : base(logger)
        {
            this.acmpService = acmpService;
        }

        /// <inheritdoc/>
        protected override Task<(ErrorCode, IEnumerable<TicketWorkingTime>)> InternalSearch(TicketWorkingTimeSearchCriteria searchCriteria)
        {
            // The ticket id is cast to AcmpGuid because the V1 request carries that type.
            return acmpService.GetItemsAsync<TGetTicketWorkingTimeListResponse_V1, TicketWorkingTime>(
                new TGetTicketWorkingTimeListRequest_V1() { TicketId = (AcmpGuid)searchCriteria.TicketId },
                response =>
                {
                    // The list is filled at once, so every record is converted before the result
                    // is returned, unlike a lazy Select.
                    List<TicketWorkingTime> result = new List<TicketWorkingTime>();

                    foreach (TTicketWorkingTime_V1 ticketWorkingTime_V1 in response.WorkingTimeList)
                    {
                        result.Add((TicketWorkingTime)ticketWorkingTime_V1);
                    }

                    // The converter always reports Ok, so any error code the caller receives does
                    // not come from this lambda.
                    return Task.FromResult((ErrorCode.Ok, result.AsEnumerable()));
                },
                Logger);
        }
    }
}
