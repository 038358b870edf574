/*
 * Serves the helpdesk query list through a cache made by the factory. The converter given at
 * construction turns each QueryList entry into a QueryDataInfo, and GetItems asks the cache for
 * the result of a parameterless list request.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Queries
{
    /// <summary>
    /// DataStore for helpdesk queries.
    /// </summary>
    public class HdQueryDataStore : IDataStore, IItemsDataStore<QueryDataInfo>
    {
        private readonly IDataStoreListCacheService<TGetQueryListResponse_V1, IEnumerable<QueryDataInfo>> listCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdQueryDataStore"/> class.
        /// </summary>
        /// <param name="dataStoreCacheFactory">DataStoreCacheFactory.</param>
        public HdQueryDataStore(IDataStoreCacheFactory dataStoreCacheFactory)
        {
            // The cache keeps the converted list, so the conversion runs on cache fills and not on
            // every read.
            listCache = dataStoreCacheFactory.Create<TGetQueryListResponse_V1, QueryDataInfo>(
                response =>
                {
                    // Select is lazy, so each entry is cast only when the result is enumerated.
                    return Task.FromResult(response.QueryList.Select(x => (QueryDataInfo)x));
                });
        }

        /// <inheritdoc/>
        public async Task<(ErrorCode, IEnumerable<QueryDataInfo>)> GetItems()
        {
            // Always the same request with no filter, so every call asks for the full list.
            return await listCache.GetCachedResult(new TGetQueryListRequest_V1()).ConfigureAwait(false);
        }
    }
}
