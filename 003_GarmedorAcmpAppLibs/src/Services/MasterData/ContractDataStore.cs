/*
 * Gives read-only access to contracts: a cached list of ContractInfo summaries and single Contract
 * details fetched by id. Both caches are created once in the constructor from the factory and use
 * version 1 messages only. There are no command version checks and no save or delete support.
 */
#region Using-Directives

using System;
using System.Threading.Tasks;
using System.Linq;

using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Logging;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Interfaces;

#endregion

namespace Garmedor.Acmp.App.Libs.Services.MasterData
{
	public class ContractDataStore :
		IDataStore,
		IItemsDataStore<ContractInfo>,
		IItemDataStore<Contract>
	{
		readonly IAcmpService acmpService;
		readonly ILogger logger;
		readonly IDataStoreListCacheService<TGetContractListResponse_V1, System.Collections.Generic.IEnumerable<ContractInfo>> listCache;
		readonly IDataStoreCacheService<TGetContractResponse_V1, Contract> detailCache;

		public ContractDataStore(IAcmpService acmpService,
			  ILogger logger,
				 IDataStoreCacheFactory dataStoreCacheFactory
				)
		{
			this.acmpService = acmpService;
			this.logger = logger;

			// Each entry of the response's Contracts is converted to ContractInfo by explicit
			// cast; no entries are filtered out.
			listCache = dataStoreCacheFactory.Create<TGetContractListResponse_V1, ContractInfo>
			(
				response => Task.FromResult<System.Collections.Generic.IEnumerable<ContractInfo>>(response.Contracts.Select(x => (ContractInfo)x))
			);
			detailCache = dataStoreCacheFactory.Create<TGetContractResponse_V1, Contract>
			(
				response => Task.FromResult((Contract)response.Contract)
			);
		}

		#region GetItem
		public async Task<(ErrorCode, Contract)> GetItem(Guid id)
		{
			// The id goes both into the version 1 request and, as the second argument, into the
			// cache lookup.
			return await detailCache.GetCachedResult(new TGetContractRequest_V1 { Id = id}, id).ConfigureAwait(false);
		}
		#endregion

		#region GetItems
		public async Task<(ErrorCode, System.Collections.Generic.IEnumerable<ContractInfo>)> GetItems()
		{
			return await listCache.GetCachedResult(new TGetContractListRequest_V1()).ConfigureAwait(false);
		}
		#endregion

	}
}
