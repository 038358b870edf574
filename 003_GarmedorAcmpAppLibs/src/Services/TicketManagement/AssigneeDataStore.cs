/*
 * Supplies the assignee list through a list cache service built at construction. The cache is
 * given a converter that maps each assignee in a V1 list response to AssigneeInfo by explicit
 * conversion.
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.TicketManagement
{
    public class AssigneeDataStore : IDataStore, IItemsDataStore<AssigneeInfo>
    {
        private readonly IDataStoreListCacheService<TGetAssigneeListResponse_V1, IEnumerable<AssigneeInfo>> listCache;


        public AssigneeDataStore(IDataStoreCacheFactory dataStoreCacheFactory)
        {
            listCache = dataStoreCacheFactory.Create<TGetAssigneeListResponse_V1, AssigneeInfo>(
                response => Task.FromResult(response.Assignees.Select(x => (AssigneeInfo)x)));
        }


        public async Task<(ErrorCode, IEnumerable<AssigneeInfo> items)> GetItems()
        {
            // A new empty request is passed on every call, and the cache service decides what is
            // fetched or reused.
            return await listCache.GetCachedResult(new TGetAssigneeListRequest_V1()).ConfigureAwait(false);
        }
    }
}
