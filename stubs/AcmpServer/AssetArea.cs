// Stands in for the management server's asset management: asset types, assets, collections, links, lending.
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer
{
    /// <summary>
    /// Seeded from Data/Assets.xml. Assets are kept in their newest form (TAsset_V4); older forms
    /// and saves go through the 004 Asset model with 005's own conversions. Counts and linked
    /// assets are computed from the assets.
    /// </summary>
    public class AssetArea : IArea
    {
        /// <summary>
        /// The item-kind keys of the cached lists (003 AcmpItemKindsService).
        /// </summary>
        public static readonly Guid AssetTypeKind = new Guid("{440A2F6C-A811-4872-AC44-9B92DD2287EC}");
        public static readonly Guid AssetCollectionKind = new Guid("{3E6A9757-92F2-4E12-87C0-2540712EC90A}");

        public class Seed
        {
            public List<TAssetType_V1> AssetTypes { get; set; }
            public List<TAssetCollection_V2> AssetCollections { get; set; }
            public List<TAsset_V4> Assets { get; set; }
        }

        private Seed data;
        private PublicApi api;

        public void Register(PublicApi api)
        {
            this.api = api;
            data = api.Store.Load<Seed>("Assets");
            var store = api.Store;
            var states = store.Load<LoginArea.Seed>("Login").AppSettings.AssetStates;

            api.Handle<TGetAssetTypeListRequest_V1>((request, session) =>
            {
                data.AssetTypes.ForEach(t => t.AssetCount = data.Assets.Count(a => PublicApi.Same(a.AssetTypeId, t.Id)));
                return new TGetAssetTypeListResponse_V1 { AssetTypes = data.AssetTypes, Version = store.Version(AssetTypeKind) };
            });
            api.Handle<TGetAssetRequest_V3>((request, session) => Find(request.Id) is TAsset_V4 asset ? new TGetAssetResponse_V3 { Asset = (Asset)asset } : PublicApi.NotFound<TGetAssetResponse_V3>());
            api.Handle<TGetAssetRequest_V4>((request, session) => Find(request.Id) is TAsset_V4 asset ? new TGetAssetResponse_V4 { Asset = asset } : PublicApi.NotFound<TGetAssetResponse_V4>());
            api.Handle<TGetAssetListRequest_V3>((request, session) => new TGetAssetListResponse_V3
            {
                Assets = data.Assets.Where(a => PublicApi.Matches(request.FilterText, a.Name, a.InventoryNumber, a.SerialNumber, a.Model)
                        && PublicApi.Matches(request.LocationId, a.LocationId) && PublicApi.Matches(request.DepartmentId, a.DepartmentId)
                        && PublicApi.Matches(request.ManufacturerId, a.ManufacturerId) && PublicApi.Matches(request.VendorId, a.VendorId)
                        && PublicApi.Matches(request.ServicePartnerId, a.ServicePartnerId) && PublicApi.Matches(request.CostCenterId, a.CostCenterId)
                        && PublicApi.Matches(request.ContactId, a.Contact?.ID) && PublicApi.Matches(request.ContractId, a.ContractId)
                        && PublicApi.Matches(request.AssetTypeId, a.AssetTypeId) && PublicApi.Matches(request.AssetCollectionId, a.AssetCollectionId)
                        && (request.TicketID == null || request.TicketID.IsNull || api.AssetsOfTicket(request.TicketID).Contains(a.Id.GetGuid())))
                    .Select(Info).ToList()
            });
            api.Handle<TGetAssetCountRequest_V1>((request, session) => new TGetAssetCountResponse_V1 { Count = data.Assets.Count });
            api.Handle<TSaveAssetsRequest_V1>((request, session) =>
            {
                foreach (var saved in request.Assets)
                {
                    var existing = Find(saved.Id);
                    api.Demand(session, (existing == null ? RightIds.AddRights : RightIds.EditRights)[typeof(Asset)]);
                    if (existing != null)
                    {
                        // A multi-edit sends the ticked fields only: what the save leaves out keeps its value.
                        var old = (TAsset_V1)(Asset)existing;
                        foreach (var property in typeof(TAsset_V1).GetProperties().Where(p => p.GetValue(saved) == null))
                        {
                            property.SetValue(saved, property.GetValue(old));
                        }
                        saved.AssetTypeId = saved.AssetTypeId.GetGuid() == Guid.Empty ? existing.AssetTypeId : saved.AssetTypeId;
                    }
                    saved.SingleFieldValues ??= new List<TCustomFieldValue_V1>();
                    saved.AssetLinks ??= new List<TAssetLink_V1>();
                    // Version 1 links carry no document source: the asset keeps the links it has.
                    saved.DocumentLinks = new List<TDocumentLink_V1>();
                    saved.Finance ??= new TFinance_V1();
                    TAsset_V4 asset = (Asset)saved;
                    asset.Id = PublicApi.IdOrNew(saved.Id);
                    asset.AssetType = data.AssetTypes.FirstOrDefault(t => PublicApi.Same(t.Id, asset.AssetTypeId))?.FullPath;
                    // Version 1 carries the state's id only: its captions come from the app settings.
                    var state = states.FirstOrDefault(s => PublicApi.Same(s.Id, asset.AssetStateId));
                    (asset.AssetStateEN, asset.AssetStateDE) = (state?.Caption_en, state?.Caption_de);
                    asset.Rental = existing?.Rental ?? new TRentalInfo_V1 { Id = Guid.NewGuid(), IsLent = false };
                    asset.DocumentLinks = existing?.DocumentLinks ?? new List<TDocumentLink_V2>();
                    if (existing == null && (asset.AutoGenerateInventoryNumber ?? false) && string.IsNullOrEmpty(asset.InventoryNumber))
                    {
                        asset.InventoryNumber = $"INV-{data.Assets.Count + 1:D5}";
                    }
                    data.Assets.Remove(existing);
                    data.Assets.Add(asset);
                    store.Changed(asset.Id, AssetTypeKind, AssetCollectionKind);
                }
                return new TSaveAssetsResponse_V1();
            });
            api.Handle<TDeleteAssetsRequest_V1>((request, session) =>
            {
                api.Demand(session, RightIds.DeleteRights[typeof(Asset)]);
                var assets = request.AssetIds.Select(Find).ToList();
                if (assets.Contains(null))
                {
                    return PublicApi.NotFound<TDeleteAssetsResponse_V1>();
                }
                assets.ForEach(a => data.Assets.Remove(a));
                store.Changed(request.AssetIds.Select(id => id.GetGuid()).Append(AssetTypeKind).Append(AssetCollectionKind).ToArray());
                return new TDeleteAssetsResponse_V1();
            });
            // Links point both ways: an asset shows the links it holds and those held by others to it.
            api.Handle<TGetAssetLinkListOfAssetRequest_V1>((request, session) => Find(request.AssetId) is TAsset_V4 asset ? new TGetAssetLinkListOfAssetResponse_V1
            {
                AssetLinks = asset.AssetLinks.Select(l => (l.AssetId, l.AssetLinkKind))
                    .Concat(data.Assets.SelectMany(a => a.AssetLinks.Where(l => PublicApi.Same(l.AssetId, asset.Id)).Select(l => (a.Id, Reverse(l.AssetLinkKind)))))
                    .Select(l => (link: l, target: Find(l.Item1))).Where(l => l.target != null)
                    .Select(l => new TAssetLink_V2 { Id = Guid.NewGuid(), AssetId = l.target.Id, Name = l.target.Name, InventoryNumber = l.target.InventoryNumber, AssetTypeId = l.target.AssetTypeId, AssetLinkKind = l.link.Item2 }).ToList()
            } : PublicApi.NotFound<TGetAssetLinkListOfAssetResponse_V1>());
            api.Handle<TGetAssetCollectionListRequest_V1>((request, session) => new TGetAssetCollectionListResponse_V1
            {
                AssetCollections = data.AssetCollections.Select(c => new TAssetCollectionInfo_V1 { Id = c.Id, Name = c.Name, ParentId = c.ParentId, FullPath = c.FullPath, AssetCount = Linked(c).Count }).ToList(),
                Version = store.Version(AssetCollectionKind)
            });
            api.Handle<TGetAssetCollectionRequest_V2>((request, session) =>
            {
                var collection = data.AssetCollections.FirstOrDefault(c => PublicApi.Same(c.Id, request.ID));
                if (collection == null)
                {
                    return PublicApi.NotFound<TGetAssetCollectionResponse_V2>();
                }
                collection.LinkedAssets = Linked(collection);
                collection.AssetCount = collection.LinkedAssets.Count;
                return new TGetAssetCollectionResponse_V2 { AssetCollection = collection, Version = store.Version(collection.Id) };
            });
            api.Handle<TLendAssetsRequest_V1>((request, session) => Rent(session, request.LendAssets.Select(l => (l.AssetId, new TRentalInfo_V1
            {
                Id = PublicApi.IdOrNew(l.RentalId), RentalId = PublicApi.IdOrNew(l.RentalId), IsLent = true, LentToContactId = l.LentToContactId, LentDate = l.LentDate, EstimatedReturnDate = l.EstimatedReturnDate
            })), new TLendAssetsResponse_V1()));
            api.Handle<TReturnAssetsRequest_V1>((request, session) => Rent(session, request.ReturnAssets.Select(r => (r.AssetId, new TRentalInfo_V1 { IsLent = false, LentReturnDate = r.LentReturnDate })), new TReturnAssetsResponse_V1()));
        }

        private TAsset_V4 Find(AcmpGuid id) => data.Assets.FirstOrDefault(a => PublicApi.Same(a.Id, id));

        private static TAssetInfo_V2 Info(TAsset_V4 asset) => new TAssetInfo_V2 { Id = asset.Id, Name = asset.Name, InventoryNumber = asset.InventoryNumber, AssetTypeId = asset.AssetTypeId, Rental = asset.Rental };

        private List<TAssetInfo_V2> Linked(TAssetCollection_V2 collection) => data.Assets.Where(a => PublicApi.Same(a.AssetCollectionId, collection.Id)).Select(Info).ToList();

        private static TAssetLinkKind_V1? Reverse(TAssetLinkKind_V1? kind) => kind == TAssetLinkKind_V1.InstalledIn ? TAssetLinkKind_V1.HasInstalled : kind == TAssetLinkKind_V1.HasInstalled ? TAssetLinkKind_V1.InstalledIn : kind;

        /// <summary>
        /// Lending and returning: every asset must exist, and an asset is lent once at a time.
        /// </summary>
        private PublicApiResponse Rent<T>(SicsSession session, IEnumerable<(AcmpGuid assetId, TRentalInfo_V1 rental)> rentals, T response) where T : PublicApiResponse, new()
        {
            api.Demand(session, RightIds.Miscellaneous.LendReturnAsset);
            var changes = rentals.Select(r => (asset: Find(r.assetId), r.rental)).ToList();
            if (changes.Any(c => c.asset == null))
            {
                return PublicApi.NotFound<T>();
            }
            if (changes.Any(c => (c.asset.Rental?.IsLent ?? false) == c.rental.IsLent))
            {
                return PublicApi.Result<T>(AcmpResultCode.ErrorInvalidRequest);
            }
            foreach (var (asset, rental) in changes)
            {
                asset.Rental = rental.IsLent == true ? rental : new TRentalInfo_V1 { Id = asset.Rental.Id, RentalId = asset.Rental.RentalId, IsLent = false, LentToContactId = asset.Rental.LentToContactId, LentDate = asset.Rental.LentDate, LentReturnDate = rental.LentReturnDate };
                // The collection's details list the rental state of its assets.
                api.Store.Changed(new[] { asset.Id, asset.AssetCollectionId }.Where(id => id != null && !id.IsNull).Select(id => id.GetGuid()).ToArray());
            }
            return response;
        }
    }
}
