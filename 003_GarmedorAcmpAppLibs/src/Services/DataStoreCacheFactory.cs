/*
 * Builds cache services for server data and passes each one the server access, logger and version
 * services that the factory received in its own constructor. The two Create overloads differ by
 * the converter's return type. A converter that yields one item gives a single-item cache. A
 * converter that yields a sequence gives a list cache, which also needs the cache list and item
 * kind services.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class DataStoreCacheFactory : IDataStoreCacheFactory
    {
        private readonly IAcmpService acmpService;

        private readonly ILogger logger;
        private readonly ICommandVersionService commandVersionService;
        private readonly ICacheListService cacheListService;
        private readonly IAcmpItemKindsService acmpItemKindsService;

        public DataStoreCacheFactory(IAcmpService acmpService, ILogger logger, ICommandVersionService commandVersionService, ICacheListService cacheListService, IAcmpItemKindsService acmpItemKindsService)
        {
            this.acmpService = acmpService;
            this.logger = logger;
            this.commandVersionService = commandVersionService;
            this.cacheListService = cacheListService;
            this.acmpItemKindsService = acmpItemKindsService;
        }

        /// <summary>
        /// Each call returns a new cache with its own empty store, so callers that want to share
        /// cached data must keep the returned instance.
        /// </summary>
        public IDataStoreCacheService<TResponse, TItem> Create<TResponse, TItem>(Func<TResponse, Task<TItem>> converter)
            where TResponse : PublicApiDataResponse, new()
            where TItem : AcmpData
        {
            return new DataStoreCacheService<TResponse, TItem>(acmpService, logger, commandVersionService, converter);
        }

        public IDataStoreListCacheService<TResponse, IEnumerable<TItem>> Create<TResponse, TItem>(Func<TResponse, Task<IEnumerable<TItem>>> converter)
            where TResponse : PublicApiDataResponse, new()
            where TItem : AcmpData
        {
            return new DataStoreListCacheService<TResponse, TItem>(acmpService, logger, commandVersionService, cacheListService, acmpItemKindsService, converter);
        }
    }
}
