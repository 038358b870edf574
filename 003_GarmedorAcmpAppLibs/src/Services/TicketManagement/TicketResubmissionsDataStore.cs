/*
 * Saves and deletes the reminder of a ticket through the shared IAcmpService helpers, wrapping
 * each call in method tracking. Each request is built from the first wrapper only, whose Id is
 * sent as the ticket id. The full array is still passed on to the helper together with the
 * request.
 */
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public class TicketResubmissionsDataStore : IDataStore, ISaveableDataStore<TicketResubmissionWrapper>, IDeleteableDataStore<TicketResubmissionWrapper>
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;

        public TicketResubmissionsDataStore(IAcmpService acmpService, ILogger logger)
        {
            this.acmpService = acmpService;
            this.logger = logger;
        }

        /// <summary>
        /// Only items[0].Id is sent, so one request clears the reminder of a single ticket. An
        /// empty array throws IndexOutOfRangeException before any request is made.
        /// </summary>
        public async Task<ErrorCode> DeleteItems(params TicketResubmissionWrapper[] items)
        {
            using (logger.TrackMethod())
            {
                var request = new TDeleteReminderOfTicketRequest_V1 { TicketId = items[0].Id };
                return await acmpService.DeleteItemsAsync<TDeleteReminderOfTicketResponse_V1, TicketResubmissionWrapper>(request, items, logger).ConfigureAwait(false);
            }
        }

        public async Task<ErrorCode> SaveItems(params TicketResubmissionWrapper[] items)
        {
            using (logger.TrackMethod())
            {
                // The request carries the first wrapper's reminder and ticket id. Any further
                // wrappers reach SaveItemsAsync only through the items argument.
                var request = new TSaveReminderOfTicketRequest_V1 { Reminder = items[0].Resubmission, TicketId = items[0].Id };
                return await acmpService.SaveItemsAsync<TSaveReminderOfTicketResponse_V1, TicketResubmissionWrapper>(request, items, logger).ConfigureAwait(false);
            }
        }
    }
}
