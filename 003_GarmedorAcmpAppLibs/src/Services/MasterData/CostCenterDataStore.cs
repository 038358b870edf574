/*
 * Reads, saves and deletes cost centers through the ACMP service, choosing V1 or V2 messages by
 * whether the command version service reports version 2 of GetCostCenter. The list goes through a
 * cache built in the constructor, and single items go through one of two lazily created detail
 * caches, one per version. Each detail converter casts the response and, when a parent id is
 * present, calls GetItem again to fill ParentName. Save and delete put all given items into one
 * batch request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;

namespace Garmedor.Acmp.App.Libs.Services.MasterData {
    public class CostCenterDataStore : IDataStore,
        IDeleteableDataStore<CostCenterInfo>,
        IItemDataStore<CostCenter>,
        IItemsDataStore<CostCenterInfo>,
        ISaveableDataStore<CostCenter> {
        private readonly IAcmpService acmpService;
        private readonly ICommandVersionService commandVersionService;
        private readonly IDataStoreCacheFactory dataStoreCacheFactory;
        private readonly ILogger logger;
        /// <summary>
        /// Built once in the constructor; its converter casts each entry of the response's
        /// CostCenters to CostCenterInfo.
        /// </summary>
        private IDataStoreListCacheService<TGetCostCenterListResponse_V1, IEnumerable<CostCenterInfo>> listCache;
        /// <summary>
        /// Stays null until the first GetItem call that takes the version 2 path, then is reused.
        /// </summary>
        private IDataStoreCacheService<TGetCostCenterResponse_V2, CostCenter> detailCache;
        private IDataStoreCacheService<TGetCostCenterResponse_V1, CostCenter> detailCacheDeprecated;


        public CostCenterDataStore(IAcmpService acmpService, ILogger logger, ICommandVersionService commandVersionService,
            IDataStoreCacheFactory dataStoreCacheFactory) {
            this.acmpService = acmpService;
            this.logger = logger;
            this.dataStoreCacheFactory = dataStoreCacheFactory;
            this.commandVersionService = commandVersionService;

            this.listCache = dataStoreCacheFactory
                .Create<TGetCostCenterListResponse_V1, CostCenterInfo>(
                    response => Task.FromResult(response.CostCenters.Select(x => (CostCenterInfo)x)));
        }
        /// <summary>
        /// Gathers every item's id into one delete request; with no items the request has no ids
        /// but is still handed to the service.
        /// </summary>
        public async Task<ErrorCode> DeleteItems(params CostCenterInfo[] items) {
            using (logger.TrackMethod(nameof(DeleteItems), LogEntryLevel.Debug)) {
                var request = new TDeleteCostCentersRequest_V1();

                foreach (var item in items) {
                    logger.LogObject(item, level: LogEntryLevel.Debug);
                    request.CostCenterIds.Add(item.Id);
                }

                return await acmpService.DeleteItemsAsync<TDeleteCostCentersResponse_V1, CostCenterInfo>(request, items, logger).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, CostCenter item)> GetItem(Guid id) {
            // Without version 2 of GetCostCenter, every step in this branch uses the V1 request,
            // response and cache.
            if (!commandVersionService.ContainsCommands((AcmpCommands.GetCostCenter, 2))) {
                if (detailCacheDeprecated == null) {
                    detailCacheDeprecated = dataStoreCacheFactory
                    .Create<TGetCostCenterResponse_V1, CostCenter>(
                        async (response) => {
                            var result = (CostCenter)response.CostCenter;

                            if (result.ParentId.HasValue) {
                                // The parent goes through the same version check and cache, so its
                                // own ParentName is filled the same way before its Name is copied.
                                var (acmpErrorCodeParent, parent) = await GetItem(result.ParentId.Value).ConfigureAwait(false);

                                // A failed parent lookup leaves ParentName as the cast produced
                                // it, and the child is still returned. Example: ParentId P
                                // resolving successfully to a parent named Sales gives ParentName
                                // Sales.
                                if (acmpErrorCodeParent.IsSuccessful) {
                                    result.ParentName = parent.Name;
                                }
                            }

                            return result;
                        });
                }

                return await detailCacheDeprecated.GetCachedResult(new TGetCostCenterRequest_V1 { Id = id }, id).ConfigureAwait(false);
            }

            if (detailCache == null) {
                detailCache = dataStoreCacheFactory
                .Create<TGetCostCenterResponse_V2, CostCenter>(
                    async (response) => {
                        var result = (CostCenter)response.CostCenter;

                        if (result.ParentId.HasValue) {
                            var (acmpErrorCodeParent, parent) = await GetItem(result.ParentId.Value).ConfigureAwait(false);

                            if (acmpErrorCodeParent.IsSuccessful) {
                                result.ParentName = parent.Name;
                            }
                        }

                        return result;
                    });
            }

            return await detailCache.GetCachedResult(new TGetCostCenterRequest_V2 { Id = id }, id).ConfigureAwait(false);
        }

        /// <summary>
        /// Only the V1 list request is sent, whichever detail version is active.
        /// </summary>
        public async Task<(ErrorCode, IEnumerable<CostCenterInfo> items)> GetItems() =>
            await listCache.GetCachedResult(new TGetCostCenterListRequest_V1()).ConfigureAwait(false);

        public async Task<ErrorCode> SaveItems(params CostCenter[] items) {
            using (logger.TrackMethod(nameof(SaveItems), LogEntryLevel.Debug)) {
                // Saving uses the same GetCostCenter check as GetItem, so items are written with
                // the message version they are read with.
                if (!commandVersionService.ContainsCommands((AcmpCommands.GetCostCenter, 2))) {
                    var requestV1 = new TSaveCostCentersRequest_V1();

                    foreach (var item in items) {
                        logger.LogObject(item, level: LogEntryLevel.Debug);
                        requestV1.CostCenters.Add(item);
                    }

                    return await acmpService.SaveItemsAsync<TSaveCostCentersResponse_V1, CostCenter>(requestV1, items, logger).ConfigureAwait(false);
                }

                // Reached only when version 2 is reported; fills the same batch using the V2
                // request type.
                var requestV2 = new TSaveCostCentersRequest_V2();

                foreach (var item in items) {
                    logger.LogObject(item, level: LogEntryLevel.Debug);
                    requestV2.CostCenters.Add(item);
                }

                return await acmpService.SaveItemsAsync<TSaveCostCentersResponse_V2, CostCenter>(requestV2, items, logger).ConfigureAwait(false);
            }
        }
    }
}
