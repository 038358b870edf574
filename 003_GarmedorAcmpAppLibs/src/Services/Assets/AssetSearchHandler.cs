/*
 * Runs an asset search by copying the criteria into a version 3 asset-list request. That request
 * goes to the base class's SearchAsync, with OnGetItems as the response handler. The handler turns
 * each returned asset into an AssetInfo and resolves its asset type one asset at a time through
 * the asset-type data store. As a result, the search only returns assets whose type the user can
 * see.
 */
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Garmedor.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Libs.Services.Assets
{
    public class AssetSearchHandler : SearchHandler<AssetInfo, AssetSearchCriteria>
    {
        private readonly IDataStoreProvider dataStoreProvider;

        public AssetSearchHandler(ILogger logger, IAcmpService acmpService, IDataStoreProvider dataStoreProvider) : base(logger, acmpService)
        {
            this.dataStoreProvider = dataStoreProvider;
        }

        public override async Task<(ErrorCode, IEnumerable<AssetInfo>)> Search(AssetSearchCriteria searchCriteria)
        {
            Logger.LogObject(searchCriteria, "Search criteria");

            // Every filter is read with ?., so a null criteria object gives a request with all
            // filters set to null. The criteria's TicketId is copied into the request's TicketID.
            var request = new TGetAssetListRequest_V3
            {
                AssetCollectionId = searchCriteria?.AssetCollectionId,
                AssetTypeId = searchCriteria?.AssetTypeId,
                ContactId = searchCriteria?.ContactId,
                ContractId = searchCriteria?.ContractId,
                CostCenterId = searchCriteria?.CostCenterId,
                DepartmentId = searchCriteria?.DepartmentId,
                FilterText = searchCriteria?.FilterText,
                LocationId = searchCriteria?.LocationId,
                ManufacturerId = searchCriteria?.ManufacturerId,
                ServicePartnerId = searchCriteria?.ServicePartnerId,
                VendorId = searchCriteria?.VendorId,
                TicketID = searchCriteria?.TicketId
            };

            return await SearchAsync<TGetAssetListResponse_V3>(searchCriteria, request, OnGetItems).ConfigureAwait(false);
        }

        private async Task<(ErrorCode resultCode, IEnumerable<AssetInfo> results)> OnGetItems(TGetAssetListResponse_V3 response)
        {
            using (this.Logger.TrackMethod())
            {
                var result = new List<AssetInfo>();

                // The store is fetched once and reused for every asset in the loop.
                var assetTypeDataStore = dataStoreProvider.GetDataStore<AssetTypeInfo, IItemDataStore<AssetType>>(nameof(this.OnGetItems));

                foreach (var item in response.Assets)
                {
                    var assetInfo = (AssetInfo)item;

                    var typeResult = await assetTypeDataStore.GetItem((Guid)item.AssetTypeId).ConfigureAwait(false);

                    // ErrorElementNotFound is accepted just like success, so an unknown type only
                    // drops that one asset. Any other error ends the whole search.
                    if (typeResult.Item1.IsSuccessful || typeResult.Item1 == AcmpResultCode.ErrorElementNotFound)
                    {
                        // A type missing from the user's list means the asset is hidden from the
                        // user; it is skipped and the loop goes on with the other assets.
                        if (typeResult.Item2 != null)
                        {
                            assetInfo.AssetTypeInfo = typeResult.Item2;
                            result.Add(assetInfo);
                        }
                        else
                        {
                            this.Logger.LogWarning($"User don't have visibility rights on asset type with id '{assetInfo.AssetTypeId}' of asset with id '{assetInfo.Id}'");
                        }
                    }
                    else
                    {
                        // Assets gathered so far are discarded. For example, if the second of
                        // three type lookups fails with some other error code, the caller gets
                        // that code and an empty array, not the first asset.
                        this.Logger.LogWarning($"Could not resolve AssetTypes. ResultCode was {typeResult.Item1}.");
                        return (typeResult.Item1, Array.Empty<AssetInfo>());
                    }
                }

                // Example: with three assets where the second asset's type is not found, the
                // result is Ok with the first and third assets, in response order.
                return (responseResultCode: ErrorCode.Ok, result);
            }
        }
    }
}
