/*
 * Reads, saves and deletes departments through the ACMP service, switching between V1 and V2
 * messages on whether version 2 of GetDepartment is reported by the command version service. A
 * list cache is made in the constructor; the two detail caches, one per version, are made on first
 * use. Both detail converters cast the response's department and, if it names a parent, look the
 * parent up through GetItem to set ParentName. Deleting sends the ids of all given items in one
 * request, and saving sends the items themselves.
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
    public class DepartmentDataStore : IDataStore,
        IDeleteableDataStore<DepartmentInfo>,
        IItemDataStore<Department>,
        IItemsDataStore<DepartmentInfo>,
        ISaveableDataStore<Department> {
        private readonly IAcmpService acmpService;
        private readonly ICommandVersionService commandVersionService;
        private readonly IDataStoreCacheFactory dataStoreCacheFactory;
        private readonly ILogger logger;
        /// <summary>
        /// Created once in the constructor; the converter casts each element of the response's
        /// Departments to DepartmentInfo.
        /// </summary>
        private readonly IDataStoreListCacheService<TGetDepartmentListResponse_V1, IEnumerable<DepartmentInfo>> listCache;
        private IDataStoreCacheService<TGetDepartmentResponse_V2, Department> detailCache;
        /// <summary>
        /// Null until GetItem first runs while version 2 of GetDepartment is not reported.
        /// </summary>
        private IDataStoreCacheService<TGetDepartmentResponse_V1, Department> detailCacheDeprecated;


        public DepartmentDataStore(IAcmpService acmpService, ILogger logger, ICommandVersionService commandVersionService,
            IDataStoreCacheFactory dataStoreCacheFactory) {
            this.dataStoreCacheFactory = dataStoreCacheFactory;
            this.commandVersionService = commandVersionService;
            this.acmpService = acmpService;
            this.logger = logger;

            this.listCache = dataStoreCacheFactory
                .Create<TGetDepartmentListResponse_V1, DepartmentInfo>(
                    response => Task.FromResult(response.Departments.Select(x => (DepartmentInfo)x)));
        }

        /// <summary>
        /// Every item is logged at Debug level and its id added to a single delete request; an
        /// empty call still reaches the service with an empty id list.
        /// </summary>
        public async Task<ErrorCode> DeleteItems(params DepartmentInfo[] items) {
            using (logger.TrackMethod(nameof(DeleteItems), LogEntryLevel.Debug)) {
                var request = new TDeleteDepartmentsRequest_V1();

                foreach (var item in items) {
                    logger.LogObject(item, level: LogEntryLevel.Debug);
                    request.DepartmentIds.Add(item.Id);
                }

                return await acmpService.DeleteItemsAsync<TDeleteDepartmentsResponse_V1, DepartmentInfo>(request, items, logger).ConfigureAwait(false);
            }
        }

        public async Task<(ErrorCode, Department item)> GetItem(Guid id) {
            // This one check picks the request, response and cache type for the whole call.
            if (!commandVersionService.ContainsCommands((AcmpCommands.GetDepartment, 2))) {
                if (detailCacheDeprecated == null) {
                    detailCacheDeprecated = dataStoreCacheFactory
                    .Create<TGetDepartmentResponse_V1, Department>(
                        async (response) => {
                            var result = (Department)response.Department;

                            if (result.ParentId.HasValue) {
                                // Recursive lookup: the parent is read through GetItem with the
                                // same check and cache, so each ancestor in the chain gets its
                                // ParentName set the same way.
                                var (acmpErrorCodeParent, parent) = await GetItem(result.ParentId.Value).ConfigureAwait(false);

                                // When the parent read fails, the department is returned without
                                // setting ParentName. Example: ParentId Q read successfully as a
                                // department named Finance yields ParentName Finance.
                                if (acmpErrorCodeParent.IsSuccessful) {
                                    result.ParentName = parent.Name;
                                }
                            }

                            return result;
                        });
                }

                return await detailCacheDeprecated.GetCachedResult(new TGetDepartmentRequest_V1 { Id = id }, id).ConfigureAwait(false);
            }

            // The version 2 converter repeats the V1 parent handling on the V2 response type.
            if (detailCache == null) {
                detailCache = dataStoreCacheFactory
                .Create<TGetDepartmentResponse_V2, Department>(
                    async (response) => {
                        var result = (Department)response.Department;

                        if (result.ParentId.HasValue) {
                            var (acmpErrorCodeParent, parent) = await GetItem(result.ParentId.Value).ConfigureAwait(false);

                            if (acmpErrorCodeParent.IsSuccessful) {
                                result.ParentName = parent.Name;
                            }
                        }

                        return result;
                    });
            }

            return await detailCache.GetCachedResult(new TGetDepartmentRequest_V2 { Id = id }, id).ConfigureAwait(false);
        }

        /// <summary>
        /// Always issues the V1 list request.
        /// </summary>
        public async Task<(ErrorCode, IEnumerable<DepartmentInfo> items)> GetItems() =>
            await listCache.GetCachedResult(new TGetDepartmentListRequest_V1()).ConfigureAwait(false);

        public async Task<ErrorCode> SaveItems(params Department[] items) {
            using (logger.TrackMethod(nameof(SaveItems), LogEntryLevel.Debug)) {
                // The save version follows GetDepartment's reported version, matching the version
                // GetItem reads with.
                if (!commandVersionService.ContainsCommands((AcmpCommands.GetDepartment, 2))) {
                    var requestV1 = new TSaveDepartmentsRequest_V1();

                    foreach (var item in items) {
                        logger.LogObject(item, level: LogEntryLevel.Debug);
                        requestV1.Departments.Add(item);
                    }

                    return await acmpService.SaveItemsAsync<TSaveDepartmentsResponse_V1, Department>(requestV1, items, logger).ConfigureAwait(false);
                }

                // Only reached when version 2 is available; the batch is built the same way with
                // the V2 request.
                var requestV2 = new TSaveDepartmentsRequest_V2();

                foreach (var item in items) {
                    logger.LogObject(item, level: LogEntryLevel.Debug);
                    requestV2.Departments.Add(item);
                }

                return await acmpService.SaveItemsAsync<TSaveDepartmentsResponse_V2, Department>(requestV2, items, logger).ConfigureAwait(false);
            }
        }
    }
}
