/*
 * Deletes e-mail monitor entries and looks one up by id, both through the injected ACMP service.
 * Deletion packs the ids of all given items into one delete request and returns the service's
 * error code. Lookup requests the full e-mail monitor list and picks the entry whose ID matches.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Email
{
    public class EmailDataStore : IDataStore, IDeleteableDataStore<Data.Email>, IItemDataStore<Data.Email>
    {
        private readonly IAcmpService acmpService;
        private readonly ILogger logger;

        public EmailDataStore(IAcmpService acmpService, ILogger logger)
        {
            this.acmpService = acmpService;
            this.logger = logger;
        }

        public async Task<ErrorCode> DeleteItems(params Data.Email[] items)
        {
            using (logger.TrackMethod())
            {
                // One request carries every id; an empty array still builds a request, only with
                // an empty id list.
                var request = new TDeleteEmailMonitorListRequest_V1();
                foreach (var item in items)
                {
                    logger.LogObject(item);
                    request.EmailIDList.Add(item.Id);
                }

                return await acmpService.DeleteItemsAsync<TDeleteEmailMonitorListResponse_V1, Data.Email>(request, items, logger).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, Data.Email item)> GetItem(Guid id)
        {
            using (logger.TrackMethod())
            {
                (ErrorCode errorCode, Data.Email item) response = await acmpService.GetItemAsync<TGetEmailMonitorListResponse_V1, Data.Email>(new TGetEmailMonitorListRequest_V1(), id, logger, (id, response) =>
                {
                    var email = response.EmailList.FirstOrDefault(e => e.ID == id);
                    return Task.FromResult((Data.Email)email);
                }).ConfigureAwait(false);

                // A successful call can still find no match; that case becomes
                // ErrorElementNotFound with a null item instead of a success with null.
                if (response.errorCode.IsSuccessful && response.item == null)
                {
                    logger.LogWarning($"Requested Item '{id}' is not in list");
                    return (AcmpResultCode.ErrorElementNotFound, null);
                }

                return response;
            }
        }
    }
}
