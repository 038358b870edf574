/*
 * Reads, saves and deletes ticket costs by sending the matching public API request through the
 * shared IAcmpService helpers, each call wrapped in method tracking. Saving sends only the first
 * cost in its request, while deletion sends the ids of every cost given. GetItem uses a local
 * converter that takes the cost straight from the response.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public class TicketCostDataStore : IDataStore, IItemDataStore<TicketCost>, ISaveableDataStore<TicketCost>, IDeleteableDataStore<TicketCost>
    {
        private readonly ILogger logger;
        private readonly IAcmpService acmpService;

        public TicketCostDataStore(ILogger logger, IAcmpService acmpService)
        {
            this.logger = logger;
            this.acmpService = acmpService;
        }

        /// <summary>
        /// Only items[0] goes into the request, while the whole array is passed on to
        /// SaveItemsAsync. An empty array throws IndexOutOfRangeException before any request is
        /// made.
        /// </summary>
        public async Task<ErrorCode> SaveItems(params TicketCost[] items)
        {
            using (logger.TrackMethod())
            {
                var request = new TSaveTicketCostsRequest_V1 { TicketCost = items[0] };
                return await acmpService.SaveItemsAsync<TSaveTicketCostsResponse_V1, TicketCost>(request, items, logger).ConfigureAwait(false);
            }
        }

        public Task<(ErrorCode, TicketCost)> GetItem(Guid id)
        {
            using (logger.TrackMethod())
            {
                // The task is returned without awaiting, so the tracking scope ends when the
                // request starts, not when it completes.
                return acmpService.GetItemAsync<TGetTicketCostResponse_V1, TicketCost>(new TGetTicketCostRequest_V1 { TicketCostId = id }, id, logger, ConvertResultMethod);
            }

            // The converter ignores the requested id and returns whatever cost the response holds.
            Task<TicketCost> ConvertResultMethod(Guid _, TGetTicketCostResponse_V1 TGetTicketCostResponse_V1)
            {
                return Task.FromResult<TicketCost>(TGetTicketCostResponse_V1.TicketCost);
            }
        }

        public async Task<ErrorCode> DeleteItems(params TicketCost[] items)
        {
            using (logger.TrackMethod())
            {
                // Every given cost goes into one request as an AcmpGuid id. An empty array sends
                // an empty id list.
                return await acmpService.DeleteItemsAsync<TDeleteTicketCostsResponse_V1, TicketCost>(new TDeleteTicketCostsRequest_V1 { TicketCostIds = items.Select(x => (AcmpGuid)x.Id).ToList() }, items, logger).ConfigureAwait(false);
            }
        }
    }
}
