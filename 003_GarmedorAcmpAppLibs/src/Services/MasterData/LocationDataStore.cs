/*
 * Reads, lists, saves and deletes locations through the ACMP service, choosing message versions by
 * what the server supports. The list goes through a cache built once in the constructor, while the
 * detail caches are built on first use for whichever GetLocation version is present. Both detail
 * converters fill in the parent's name by calling GetItem again for the parent, so a lookup walks
 * up the parent chain, each step going through the same cache. Saving uses the same GetLocation
 * version 2 check to choose between the V1 and V2 save requests.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
    public class LocationDataStore : IDataStore, IDeleteableDataStore<LocationInfo>, IItemDataStore<Location>, IItemsDataStore<LocationInfo>, ISaveableDataStore<Location>
    {
        private readonly IAcmpService acmpService;
        private readonly ICommandVersionService commandVersionService;
        private readonly IDataStoreCacheFactory dataStoreCacheFactory;
        private readonly ILogger logger;
        /// <summary>
        /// List cache, built in the constructor, that turns a location-list response into
        /// LocationInfo items.
        /// </summary>
        private readonly IDataStoreListCacheService<TGetLocationListResponse_V1, IEnumerable<LocationInfo>> listCache;
        /// <summary>
        /// Detail caches for the V2 and V1 responses; they stay null until GetItem first needs
        /// them, and only the one matching the server's version gets built.
        /// </summary>
        private IDataStoreCacheService<TGetLocationResponse_V2, Location> detailCache;
        private IDataStoreCacheService<TGetLocationResponse_V1, Location> detailCacheDeprecated;

        public LocationDataStore(IAcmpService acmpService, ICommandVersionService commandVersionService, ILogger logger, IDataStoreCacheFactory dataStoreCacheFactory)
        {
            this.commandVersionService = commandVersionService;
            this.dataStoreCacheFactory = dataStoreCacheFactory;
            this.acmpService = acmpService;
            this.logger = logger;

            // The converter only casts each returned location to LocationInfo, so it can complete
            // synchronously.
            listCache = dataStoreCacheFactory.Create<TGetLocationListResponse_V1, LocationInfo>(response => Task.FromResult(response.Locations.Select(x => (LocationInfo)x)));
        }

        public async Task<ErrorCode> DeleteItems(params LocationInfo[] items)
        {
            using (logger.TrackMethod())
            {
                var request = new TDeleteLocationsRequest_V1();
                foreach (var item in items)
                {
                    logger.LogObject(item);
                    request.LocationIds.Add(item.Id);
                }

                return await acmpService.DeleteItemsAsync<TDeleteLocationsResponse_V1, LocationInfo>(request, items, logger).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, Location item)> GetItem(Guid id)
        {
            // Without GetLocation version 2 the V1 request and response are used; otherwise the V2
            // pair.
            if (!commandVersionService.ContainsCommands((AcmpCommands.GetLocation, 2)))
            {
                if (detailCacheDeprecated == null)
                {
                    // The converter runs on each response that the cache turns into a Location.
                    detailCacheDeprecated = dataStoreCacheFactory.Create<TGetLocationResponse_V1, Location>(async response =>
                    {
                        var org = (Location)response.Location;

                        // Only locations with a parent trigger the extra lookup; for example, a
                        // location whose parent id points to "Building A" gets ParentName
                        // "Building A" after a second GetItem for that id.
                        if (org.ParentId != null)
                        {
                            var (pec, parent) = await GetItem(org.ParentId.Value).ConfigureAwait(false);
                            // If the parent lookup fails, ParentName is left as it came and the
                            // child is still returned.
                            if (pec.IsSuccessful)
                                org.ParentName = parent.Name;
                        }

                        return org;
                    });
                }

                // The id goes both into the request and as a separate argument to the cache.
                return await detailCacheDeprecated.GetCachedResult(new TGetLocationRequest_V1() { Id = id }, id).ConfigureAwait(false);
            }
            else
            {
                if (detailCache == null)
                {
                    detailCache = dataStoreCacheFactory.Create<TGetLocationResponse_V2, Location>(async response =>
                    {
                        // Same parent-name resolution as the V1 path, applied to the V2 response.
                        var org = (Location)response.Location;

                        if (org.ParentId != null)
                        {
                            var (pec, parent) = await GetItem(org.ParentId.Value).ConfigureAwait(false);
                            if (pec.IsSuccessful)
                                org.ParentName = parent.Name;
                        }

                        return org;
                    });
                }

                return await detailCache.GetCachedResult(new TGetLocationRequest_V2() { Id = id }, id).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, IEnumerable<LocationInfo> items)> GetItems()
        {
            // The list request has no parameters; filtering and conversion happen in the cache's
            // converter.
            return await listCache.GetCachedResult(new TGetLocationListRequest_V1()).ConfigureAwait(false);
        }

        public async Task<ErrorCode> SaveItems(params Location[] items)
        {
            using (logger.TrackMethod())
            {
                // Keys on the GetLocation version 2 check rather than a save command, matching the
                // branch GetItem takes.
                if (!commandVersionService.ContainsCommands((AcmpCommands.GetLocation, 2)))
                {
                    var request = new TSaveLocationsRequest_V1();
                    foreach (var item in items)
                    {
                        logger.LogObject(item);
                        request.Locations.Add(item);
                    }

                    // Each item goes into one batch request, so a single call saves them all and
                    // returns one error code.
                    return await acmpService.SaveItemsAsync<TSaveLocationsResponse_V1, Location>(request, items, logger).ConfigureAwait(false);
                }
                else
                {
                    var request = new TSaveLocationsRequest_V2();
                    foreach (var item in items)
                    {
                        logger.LogObject(item);
                        request.Locations.Add(item);
                    }

                    return await acmpService.SaveItemsAsync<TSaveLocationsResponse_V2, Location>(request, items, logger).ConfigureAwait(false);
                }
            }
        }
    }
}
