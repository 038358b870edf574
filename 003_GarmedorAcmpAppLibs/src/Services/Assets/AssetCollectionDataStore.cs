/*
 * Serves asset collections through two cache services that the constructor builds: one for the
 * full list and one for single collections by ID. Each public method builds a list request, or a
 * request carrying the ID, and hands it to the matching cache service. That service returns the
 * error code together with the converted result.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
	public class AssetCollectionDataStore : IDataStore, IItemDataStore<AssetCollection>, IItemsDataStore<AssetCollectionInfo>
	{
		private readonly IAcmpService acmpService;
		private readonly ILogger logger;
		private readonly IDataStoreListCacheService<TGetAssetCollectionListResponse_V1, System.Collections.Generic.IEnumerable<AssetCollectionInfo>> listCache;
		private readonly IDataStoreCacheService<TGetAssetCollectionResponse_V2, AssetCollection> detailCache;

		public AssetCollectionDataStore(IAcmpService acmpService, ILogger logger, IDataStoreCacheFactory dataStoreCacheFactory)
		{
			this.acmpService = acmpService;
			this.logger = logger;
			// The conversion lambda turns each collection in a list response into an
			// AssetCollectionInfo. The conversion is synchronous, so it is wrapped in
			// Task.FromResult to match the factory's asynchronous signature.
			this.listCache = dataStoreCacheFactory.Create<TGetAssetCollectionListResponse_V1, AssetCollectionInfo>(response => Task.FromResult(response.AssetCollections.Select(x => (AssetCollectionInfo)x)));
			this.detailCache = dataStoreCacheFactory.Create<TGetAssetCollectionResponse_V2, AssetCollection>(response => Task.FromResult((AssetCollection)response.AssetCollection));
		}

		public async Task<(ErrorCode, AssetCollection)> GetItem(Guid id)
		{
			using (this.logger.TrackMethod())
			{
				var request = new TGetAssetCollectionRequest_V2();

				request.ID = id;

				// The ID goes into the request and is also passed to the cache service as a
				// separate argument.
				return await this.detailCache.GetCachedResult(request, id).ConfigureAwait(false);
			}
		}

		public async Task<(ErrorCode, System.Collections.Generic.IEnumerable<AssetCollectionInfo>)> GetItems()
		{
			using (this.logger.TrackMethod())
			{
				var request = new TGetAssetCollectionListRequest_V1();

				return await this.listCache.GetCachedResult(request).ConfigureAwait(false);
			}
		}
	}
}
