/*
 * Serves asset types from a single list obtained through a cache service. A single lookup searches
 * that list by ID instead of requesting one type, so every GetItem call goes through GetItems.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
	public class AssetTypeDataStore : IDataStore, IItemDataStore<AssetType>, IItemsDataStore<AssetTypeInfo>
	{
		private readonly IDataStoreListCacheService<TGetAssetTypeListResponse_V1, System.Collections.Generic.IEnumerable<AssetTypeInfo>> listCache;

		public AssetTypeDataStore(IDataStoreCacheFactory dataStoreCacheFactory)
		{
			// Each wire asset type is converted to AssetType and exposed as AssetTypeInfo. This is
			// what lets GetItem cast the found element back with as.
			this.listCache = dataStoreCacheFactory.Create<TGetAssetTypeListResponse_V1, AssetTypeInfo>(response => Task.FromResult<System.Collections.Generic.IEnumerable<AssetTypeInfo>>(response.AssetTypes.Select(x => (AssetType)x)));
		}

		public async Task<(ErrorCode, AssetType)> GetItem(Guid id)
		{
			var result = await this.GetItems().ConfigureAwait(false);

			if (result.Item1.IsError)
			{
				return (result.Item1, default(AssetType));
			}

			var assetType = result.Item2.FirstOrDefault(x => x.Id == id) as AssetType;

			if (assetType != null)
			{
				return (ErrorCode.Ok, assetType);
			}

			// An ID that is absent from the list gives ErrorElementNotFound, as does an element
			// that is not an AssetType. AssetSearchHandler treats that code as a hidden asset
			// rather than as a failure.
			return (AcmpResultCode.ErrorElementNotFound, default(AssetType));
		}

		public async Task<(ErrorCode, System.Collections.Generic.IEnumerable<AssetTypeInfo>)> GetItems()
		{
			var request = new TGetAssetTypeListRequest_V1();

			return await this.listCache.GetCachedResult(request).ConfigureAwait(false);
		}
	}
}
