/*
 * Reads, saves and deletes assets against the service, converting between app models and wire
 * messages. A read uses the GetAsset version 4 request when the command version service reports
 * that command at version 4, and otherwise falls back to version 3. Both paths then load the
 * asset's type from the asset-type data store, obtained through the data store provider, and
 * attach it. An asset returned with Ok therefore carries a non-null AssetType. Save and delete
 * each build one batch request from all the given items.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
	public class AssetDataStore : IDataStore, IDeleteableDataStore<AssetInfo>, IItemDataStore<Asset>, ISaveableDataStore<Asset>
	{
		private readonly IAcmpService acmpService;
		private readonly ILogger logger;
		private readonly IDataStoreProvider dataStoreProvider;
		private readonly ICommandVersionService commandVersionService;

		public AssetDataStore(IAcmpService acmpService, ILogger logger, IDataStoreProvider dataStoreProvider, ICommandVersionService commandVersionService)
		{
			this.acmpService = acmpService;
			this.logger = logger;
			this.dataStoreProvider = dataStoreProvider;
			this.commandVersionService = commandVersionService;
		}

		public async Task<ErrorCode> DeleteItems(params AssetInfo[] items)
		{
			var request = new TDeleteAssetsRequest_V1();

			// Each item's Id is converted to AcmpGuid and added to the single request. The items
			// themselves are also passed to the service call alongside the request.
			request.AssetIds.AddRange(items.Select(x => (AcmpGuid)x.Id));

			var response = await this.acmpService.DeleteItemsAsync<TDeleteAssetsResponse_V1, AssetInfo>(request, items, this.logger).ConfigureAwait(false);

			return response;
		}

		public async Task<(ErrorCode, Asset)> GetItem(Guid id)
		{
			// The check takes a (command, version) tuple. Only a reported version 4 of GetAsset
			// selects the newer request; anything else takes the version 3 path.
			if (this.commandVersionService.ContainsCommands((AcmpCommands.GetAsset, 4)))
			{
				return await this.GetItemForGetAssetV4(id).ConfigureAwait(false);
			}
			else
			{
				return await this.GetItemForGetAssetV3(id).ConfigureAwait(false);
			}
		}

		private async Task<(ErrorCode, Asset)> GetItemForGetAssetV3(Guid id)
		{
			var request = new TGetAssetRequest_V3()
			{
				Id = id
			};

			// The callback runs on the service response. A failed service code yields Unspecified
			// with no asset. A successful one triggers a second lookup, this time for the asset
			// type identified by result.AssetTypeId.
			var response = await this.acmpService.GetItemAsync<TGetAssetResponse_V3, Asset>(request, id, this.logger, async (g, r) =>
			{
				if (r.AcmpErrorCode.IsSuccessful)
				{
					var result = (Asset)r.Asset;

					ErrorCode assetTypeResultCode;
					AssetType assetType;

					(assetTypeResultCode, assetType) = await this.dataStoreProvider.GetDataStore<AssetTypeInfo, IItemDataStore<AssetType>>(nameof(this.GetItemForGetAssetV3)).GetItem(result.AssetTypeId).ConfigureAwait(false);

					// There are three outcomes. A failed lookup passes on the type store's own
					// code. A success with a null type is treated as missing visibility and yields
					// Unspecified. A success with a type attaches that type and returns Ok.
					if (assetTypeResultCode.IsSuccessful)
					{
						if (assetType is null)
						{
							this.logger.LogWarning($"User don't have visibility rights on this asset type! ID: {result.AssetTypeId}");

							return (ErrorCode.Unspecified, default(Asset));
						}

						result.AssetType = assetType;
					}
					else
					{
						this.logger.LogWarning($"Error while getting asset type for asset! ID: {result.AssetTypeId}");

						return (assetTypeResultCode, default(Asset));
					}

					return (ErrorCode.Ok, result);
				}
				else
				{
					return (ErrorCode.Unspecified, default(Asset));
				}
			}).ConfigureAwait(false);

			return (response.Item1, response.Item2);
		}

		private async Task<(ErrorCode, Asset)> GetItemForGetAssetV4(Guid id)
		{
			var request = new TGetAssetRequest_V4()
			{
				Id = id
			};

			// Mirrors the version 3 callback step for step, and only the request and response
			// message types differ. Any change to the type-resolution rules must be made in both
			// places.
			var response = await this.acmpService.GetItemAsync<TGetAssetResponse_V4, Asset>(request, id, this.logger, async (g, r) =>
			{
				if (r.AcmpErrorCode.IsSuccessful)
				{
					var result = (Asset)r.Asset;

					ErrorCode assetTypeResultCode;
					AssetType assetType;

					(assetTypeResultCode, assetType) = await this.dataStoreProvider.GetDataStore<AssetTypeInfo, IItemDataStore<AssetType>>(nameof(this.GetItemForGetAssetV4)).GetItem(result.AssetTypeId).ConfigureAwait(false);

					if (assetTypeResultCode.IsSuccessful)
					{
						if (assetType is null)
						{
							this.logger.LogWarning($"User don't have visibility rights on this asset type! ID: {result.AssetTypeId}");

							return (ErrorCode.Unspecified, default(Asset));
						}

						result.AssetType = assetType;
					}
					else
					{
						this.logger.LogWarning($"Error while getting asset type for asset! ID: {result.AssetTypeId}");

						return (assetTypeResultCode, default(Asset));
					}

					return (ErrorCode.Ok, result);
				}
				else
				{
					return (ErrorCode.Unspecified, default(Asset));
				}
			}).ConfigureAwait(false);

			return (response.Item1, response.Item2);
		}

		public async Task<ErrorCode> SaveItems(params Asset[] items)
		{
			var request = new TSaveAssetsRequest_V1();

			// Each Asset is converted to the TAsset_V1 wire type. The save call is typed with
			// AssetInfo, while the items passed to it are Asset instances.
			request.Assets.AddRange(items.Select(x => (TAsset_V1)x));

			var response = await this.acmpService.SaveItemsAsync<TSaveAssetsResponse_V1, AssetInfo>(request, items, this.logger).ConfigureAwait(false);

			return response;
		}
	}
}
