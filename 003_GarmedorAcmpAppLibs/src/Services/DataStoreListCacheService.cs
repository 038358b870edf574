/*
 * Caches the full list of items of one kind in a queue and ties its freshness to a shared cache
 * list service keyed by the item kind's identifier. On construction it registers a callback that
 * empties the queue. Lookups on a non-empty queue first ask that service to validate, and whatever
 * remains afterwards is returned. An empty queue triggers a server fetch; the converted items
 * replace the queue, and the response version is recorded for the kind.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DataStoreListCacheService<TResponse, TItem> : IDataStoreListCacheService<TResponse, IEnumerable<TItem>>
        where TResponse : PublicApiDataResponse, new()
        where TItem : AcmpData
    {
        private readonly IAcmpService acmpService;
        private readonly Guid acmpItemKind;
        private readonly Func<TResponse, Task<IEnumerable<TItem>>> converter;
        private readonly ILogger logger;

        private readonly ICommandVersionService commandVersionService;
        private readonly ICacheListService cacheListService;

        private ConcurrentQueue<TItem> cache = new ConcurrentQueue<TItem>();

        public DataStoreListCacheService(IAcmpService acmpService, ILogger logger, ICommandVersionService commandVersionService, ICacheListService cacheListService, IAcmpItemKindsService acmpItemKindsService, Func<TResponse, Task<IEnumerable<TItem>>> converter)
        {
            this.acmpService = acmpService;
            // The lookup receives only the item type's short name, without its namespace.
            this.acmpItemKind = acmpItemKindsService.GetIdentifier(typeof(TItem).Name);

            this.converter = converter;
            this.logger = logger;

            this.commandVersionService = commandVersionService;
            this.cacheListService = cacheListService;

            this.cacheListService.Register(acmpItemKind, () =>
            {
                // The callback reads the cache field when it runs, so it drains whichever queue is
                // current, including one swapped in later by Invalidate or RefreshInfoCache.
                while (cache.IsEmpty == false)
                {
                    cache.TryDequeue(out _);
                }
            });
        }

        public void Invalidate()
        {
            cache = new ConcurrentQueue<TItem>();
            // Resets the stored data version of this item kind, so the next check runs its
            // invalidators.
            cacheListService.Update(acmpItemKind, Guid.Empty);
        }

        public async Task<(ErrorCode, IEnumerable<TItem>)> GetCachedResult(PublicApiRequest request)
        {
            if (cache.Count != 0)
            {
                logger.LogDebug($"Validating '{typeof(TItem).FullName}' Cache containing {cache.Count} items");
                var validateResult = await cacheListService.Validate().ConfigureAwait(false);
                // A failed validation returns the error with an empty array instead of the cached
                // items.
                if (validateResult.IsError)
                {
                    logger.LogWarning($"Couldn't validate caches. Result Code: {(int)validateResult}");
                    return (validateResult, Array.Empty<TItem>());
                }
            }

            // This is checked again because validation may have drained the queue through the
            // registered callback; in that case the list is fetched again.
            if (cache.Count != 0)
            {
                logger.LogInformation($"Getting {cache.Count} '{typeof(TItem).FullName}' items from Cache");
                // ToArray gives the caller a snapshot that later changes to the queue do not
                // affect.
                return await Task.FromResult((ErrorCode.Ok, cache.ToArray() as IEnumerable<TItem>)).ConfigureAwait(false);
            }
            else
            {
                return await acmpService.GetItemsAsync<TResponse, TItem>(request, ProcessInfoApiResponse, logger)
                .ConfigureAwait(false);
            }
        }

        private void RefreshInfoCache(IEnumerable<TItem> infos, Guid dataVersion)
        {
            // A new queue is built rather than the old one drained, and the version is recorded
            // only after the new queue is filled.
            cache = new ConcurrentQueue<TItem>();

            foreach (var info in infos)
            {
                cache.Enqueue(info);
            }

            cacheListService.Update(acmpItemKind, dataVersion);
        }

        private async Task<(ErrorCode result, IEnumerable<TItem> items)> ProcessInfoApiResponse(TResponse response)
        {
            // Without a version the list could not be recorded in the cache list service, so the
            // response is rejected with an exception.
            if (response.Version == null)
            {
                throw new InvalidOperationException($"Version in response was null. Guid is needed for {nameof(DataStoreListCacheService<TResponse, TItem>)}");
            }

            var infos = await converter(response).ConfigureAwait(false);

            RefreshInfoCache(infos, (Guid)response.Version);

            return (ErrorCode.Ok, infos);
        }
    }
}
