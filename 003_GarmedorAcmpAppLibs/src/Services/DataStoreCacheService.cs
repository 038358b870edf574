/*
 * Caches single items fetched from the server, keyed by item id, along with the data version the
 * server sent for each. When an id is already cached, a lookup first asks the server for that id's
 * current data version and drops the entry if the version changed. A miss or a dropped entry goes
 * to the server, and the response is converted, stored and returned. The store is a concurrent
 * dictionary, so concurrent lookups may each fetch and overwrite the same entry.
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
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DataStoreCacheService<TResponse, TItem> : IDataStoreCacheService<TResponse, TItem>
        where TResponse : PublicApiDataResponse, new()
        where TItem : AcmpData
    {
        private readonly IAcmpService acmpService;
        private readonly Func<TResponse, Task<TItem>> converter;
        private readonly ILogger logger;

        private readonly ICommandVersionService commandVersionService;
        /// <summary>
        /// Maps an item id to the converted item and the data version it was stored with; only
        /// ProcessDetailApiResponse adds entries.
        /// </summary>
        private ConcurrentDictionary<Guid, (TItem item, Guid dataVersion)> cache = new ConcurrentDictionary<Guid, (TItem, Guid)>();

        public DataStoreCacheService(IAcmpService acmpService, ILogger logger, ICommandVersionService commandVersionService, Func<TResponse, Task<TItem>> converter)
        {
            this.acmpService = acmpService;
            this.converter = converter;
            this.logger = logger;

            this.commandVersionService = commandVersionService;
        }

        public void Invalidate(Guid item = default)
        {
            // Passing the default Guid removes nothing, so a call without an id leaves the whole
            // cache as it is.
            if (item != default)
            {
                cache.TryRemove(item, out _);
            }
        }

        public async Task<(ErrorCode, TItem)> GetCachedResult(PublicApiRequest request, Guid item = default)
        {
            // The version check runs before the read so that a stale entry is removed and the
            // branch below falls through to the server.
            if (cache.ContainsKey(item))
            {
                logger.LogInformation($"Validating '{typeof(TItem).FullName}' detail cache for item '{item}'");
                await UpdateDetailDataVersion(item).ConfigureAwait(false);
            }

            if (cache.TryGetValue(item, out var result))
            {
                logger.LogInformation($"Getting '{typeof(TItem).FullName}' item '{item}' from Cache");
                return await Task.FromResult((ErrorCode.Ok, result.item)).ConfigureAwait(false);
            }
            else
            {
                logger.LogInformation($"Getting '{typeof(TItem).FullName}' item '{item}' from Server");
                return await acmpService.GetItemAsync<TResponse, TItem>(request, item, logger, async (_, response) =>
                {
                    return await ProcessDetailApiResponse(response).ConfigureAwait(false);
                }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Hands the raw response to the injected converter and caches the result. A response
        /// without a version throws, since its entry could never be checked later.
        /// </summary>
        private async Task<TItem> ProcessDetailApiResponse(TResponse response)
        {
            if (response.Version == null)
            {
                throw new InvalidOperationException($"Version in response was null. Guid is needed for {nameof(DataStoreCacheService<TResponse, TItem>)}");
            }

            var detail = await converter(response).ConfigureAwait(false);

            RefreshDetailCache(detail, (Guid)response.Version);

            return detail;
        }

        private void RefreshDetailCache(TItem detail, Guid dataVersion)
        {
            // The entry is keyed by the converted item's own Id, not by the requested id, so a
            // converter that returns a different Id stores the item under that Id.
            if (cache.ContainsKey(detail.Id))
            {
                cache[detail.Id] = (detail, dataVersion);
            }
            else
            {
                cache.TryAdd(detail.Id, (detail, dataVersion));
            }
        }

        private async Task UpdateDetailDataVersion(Guid item)
        {
            var response = await acmpService
                        .PublishAsync<TGetDataVersionsResponse_V1>(new TGetDataVersionsRequest_V1
                        {
                            Keys = new[] { (AcmpGuid)item }.ToList()
                        })
                        .ConfigureAwait(false);

            ErrorCode errorCode = response.IsValidResponse
                ? response.Response.AcmpErrorCode
                : response.AppErrorCode;

            if (errorCode.IsSuccessful)
            {
                // The entry may have been removed by Invalidate or by another lookup while the
                // version request was pending.
                if (cache.TryGetValue(item, out var entry))
                {
                    var dataVersion = response.Response.DataVersions.Select(v => v.Version).FirstOrDefault();
                    // A missing version, or one that differs from the stored one, evicts the
                    // entry. For example, if version A is stored and the server reports B, the
                    // entry is removed and the next read fetches from the server.
                    if (dataVersion == null || entry.dataVersion != (Guid)dataVersion)
                    {
                        cache.TryRemove(item, out _);
                    }
                }
                else
                {
                    logger.LogWarning($"Couldn't update DataVersion for '{item}'. Already removed from {nameof(cache)}");
                }
            }
            else
            {
                // When the version request fails, the entry stays, so the caller is served the
                // cached item without a check.
                logger.LogError($"Couldn't receive DataVersion for '{item.ToString()}'. Error Code was '{errorCode.Value}'");
            }
        }
    }
}
