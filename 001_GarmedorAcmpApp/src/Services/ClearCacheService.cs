/*
 * Clears every injected cache in array order, logging each cache's full type name before calling
 * ClearCachedItems. An exception from one cache ends the loop before the remaining caches are
 * cleared.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services.MasterData;
using Garmedor.Acmp.App.Libs.Services.TicketManagement;
using Garmedor.Logging;
using Unity;

namespace Garmedor.Acmp.App.Services
{
    public class ClearCacheService:IClearCacheService
    {
        private readonly IClearableCache[] caches;
        private readonly ILogger logger;

        public ClearCacheService(IClearableCache[] caches, ILogger logger)
        {
            this.logger = logger;
            this.caches = caches;
        }

        public void Clear()
        {
            foreach (var cache in caches)
            {
                logger.LogInformation($"Clearing cache for {cache.GetType().FullName}");

                cache.ClearCachedItems();
            }
        }
    }
}
