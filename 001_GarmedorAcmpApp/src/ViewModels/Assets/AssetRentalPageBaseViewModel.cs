/*
 * Loads the assets for a rental page from navigation parameters and prepares which of them the
 * user can select and save. The "Items" path puts each passed asset into a staging list. It may
 * also pull in the other assets of each asset's collection, after asking the user once. The
 * "Collection" path uses the linked assets of a given collection directly. Both paths then split
 * the assets by whether `IsLent` equals `RequiredIsLentStatus`: matching assets become
 * `SelectedAssets` and the rest become `DisabledItems`. Any failure shows a dialog, navigates back
 * and leaves `assetsLoaded` false, so `SaveCommand` stays disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.ViewModels.Interfaces;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi;
using Garmedor.Utility;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public abstract class AssetRentalPageBaseViewModel : BaseViewModel, IMultiSelect, IDataErrorInfo
    {
        /// <summary>
        /// Tri-state answer to the import-collections prompt: null means the user has not been
        /// asked yet. The answer is then kept for the rest of this view model's life, so the prompt
        /// appears at most once.
        /// </summary>
        private bool? importAssetCollections;
        private List<AssetInfo> assetInfos;
        private bool assetsLoaded;
        /// <summary>
        /// Set by `HandleRawAssets` or `AddAssetCollection` after they have already navigated back,
        /// so callers must stop loading instead of finishing setup.
        /// </summary>
        private bool assetsLoadFailed;

        public ObservableCollection<AssetInfo> AssetsList { get; internal set; } = new ObservableCollection<AssetInfo>();
        public ObservableCollection<AssetInfo> DisabledItems { get; internal set; } = new ObservableCollection<AssetInfo>();
        public ObservableCollection<object> SelectedAssets { get; internal set; } = new ObservableCollection<object>();

        public IBasePropertyValidator PropertyValidator { get; }

        public bool IsMultiSelect => true;

        public DelegateCommand InitiateSelectCommand { get; }

        public DelegateCommand CancelSelectCommand { get; }

        public DelegateCommand SaveCommand { get; }

        public DelegateCommand ListAppearingCommand { get; }

        /// <summary>
        /// The object-level error is always empty; per-property errors come from the indexer below.
        /// </summary>
        public string Error => string.Empty;

        public bool AllowMultiSelect => true;

        public abstract string AllAssetsUnableDialogText { get; }

        public abstract string ConfirmDialogText { get; }

        public abstract string ItemsTitle { get; }

        public abstract string CollectionTitle { get; }

        /// <summary>
        /// Assets whose `IsLent` equals this value are preselected, and those with the opposite
        /// value go to `DisabledItems`.
        /// </summary>
        public abstract bool RequiredIsLentStatus { get; }

        /// <summary>
        /// Delegates per-property validation to the injected validator, passing this view model and
        /// the property name.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => PropertyValidator.GetErrorMessage(this, columnName);

        public AssetRentalPageBaseViewModel(INavigationService navigationService, IBasePropertyValidator propertyValidator, BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options) : base(navigationService, options)
        {
            PropertyValidator = propertyValidator;
            // `SaveCommand` re-evaluates automatically only when `ActivityState.IsIdle` changes;
            // changes to `assetsLoaded` need an explicit `RaiseCanExecuteChanged`.
            SaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand(), () => CanExecuteSave()).ObservesProperty(() => ActivityState.IsIdle);
            // Re-raising the property change when the list appears lets the bound list view pick
            // up the current selection again.
            ListAppearingCommand = new DelegateCommand(()=> UpdateSelectedAssets());
        }

        public void UpdateSelectedAssets()
        {
            RaisePropertyChanged(nameof(SelectedAssets));
        }

        public abstract Task ExecuteSaveCommand();

        public virtual bool CanExecuteSave()
        {
            // Save requires both a completed load and no busy operation in progress.
            return assetsLoaded && ActivityState.IsIdle;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // The busy block keeps `IsIdle` false during loading, which also keeps `SaveCommand`
            // disabled.
            using (ActivityState.BusyBlock())
            {
                if (parameters.ContainsKey("Items"))
                {
                    Title = ItemsTitle;
                    assetInfos = parameters.GetValue<List<AssetInfo>>("Items");
                    // This check must run before `HandleRawAssets`, because later code reads
                    // `IsLent.Value` without checking for null.
                    if (!EnsureMandatoryIsLent(assetInfos))
                    {
                        await NavigationService.GoBackAsync();
                        return;
                    }
                    await HandleRawAssets();
                    if (assetsLoadFailed)
                    {
                        return;
                    }
                }
                else if (parameters.ContainsKey("Collection"))
                {
                    Title = CollectionTitle;
                    var assetCollection = parameters.GetValue<AssetCollection>("Collection");

                    // Unlike the Items path, every linked asset is listed here, whatever its lent
                    // status.
                    AssetsList = new ObservableCollection<AssetInfo>(assetCollection.LinkedAssets);
                    if(!EnsureMandatoryIsLent(AssetsList.ToList()))
                    {
                        await NavigationService.GoBackAsync();
                        return;
                    }  
                    SelectSelectableAssets();

                    // Zero happens only when no asset matches the required status, because the
                    // extra workaround entry is added only to a non-empty selection.
                    if (SelectedAssets.Count == 0)
                    {
                        ShowDialog(AllAssetsUnableDialogText, TextResources.Error);
                        await NavigationService.GoBackAsync();
                        return;
                    }
                }

                // `IsLent.Value` is safe here because every asset in `AssetsList` passed
                // `EnsureMandatoryIsLent`, either directly or through its collection.
                DisabledItems = new ObservableCollection<AssetInfo>(AssetsList.Where(a => a.IsLent.Value == !RequiredIsLentStatus));

                assetsLoaded = true;
                RaisePropertyChanged(nameof(DisabledItems));
                RaisePropertyChanged(nameof(AssetsList));
                RaisePropertyChanged(nameof(SelectedAssets));
                OnLoadCompleted();
            }
            // Placed after the busy block ends, so the command sees both `assetsLoaded` and an
            // idle state. On the early returns above, save stays disabled.
            SaveCommand.RaiseCanExecuteChanged();
        }

        public virtual void OnLoadCompleted()
        {
            
        }

        private void SelectSelectableAssets()
        {
            // Replaces the collection instance rather than clearing it, which is why a property
            // change is raised.
            SelectedAssets = new ObservableCollection<object>(AssetsList.Where(a => a.IsLent.Value == RequiredIsLentStatus));
            RaisePropertyChanged(nameof(SelectedAssets));

            // After this step the last selectable asset appears twice, so three matching assets
            // give four entries in `SelectedAssets`.
            var lastLinkedAssetInfo = SelectedAssets.LastOrDefault();
            if (lastLinkedAssetInfo != null)
            {
                //workaround for ListView.SelectedItems behaviour: https://github.com/xamarin/Xamarin.Forms/issues/1156#issuecomment-231000958
                SelectedAssets.Add(lastLinkedAssetInfo);
            }
        }

        private async Task HandleRawAssets()
        {
            // Example: with three items, if the first has a collection and the user declines,
            // items two and three are not fetched at all. If the first has no collection, nothing
            // is asked yet and fetching continues with the next item.
            foreach (var assetInfo in assetInfos)
            {
                // The passed asset is staged regardless of lent status; a non-matching one ends up
                // in `DisabledItems`.
                AddAssetInfoToList(assetInfo);
                if (!importAssetCollections.HasValue || importAssetCollections.Value)
                {
                    try
                    {
                        // `Item1` is the result code and `Item2` is the loaded `Asset`.
                        var result = await DataStoreProvider.GetDataStore<AssetInfo, IItemDataStore<Asset>>().GetItem(assetInfo.Id);
                        if (result.Item1.IsSuccessful)
                        {
                            await AddAssetCollection(result.Item2);
                            if (assetsLoadFailed)
                            {
                                return;
                            }
                        }
                        else
                        {
                            ShowDialog(result.Item1.ToLocalizedString(), TextResources.Error, TextResources.OK);
                            Logger.LogError($"Error occured getting {nameof(Asset)} from {nameof(AssetInfo)} (ID: {assetInfo.Id}) from Navigate: {result.Item1.ToLocalizedString()}({result.Item1.Value})");
                            assetsLoadFailed = true;
                            await NavigationService.GoBackAsync();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex, $"Error while importing asset collection for Asset '{assetInfo.Id}' in Asset Rental");
                        assetsLoadFailed = true;
                        await NavigationService.GoBackAsync();
                        return;
                    }
                }
            }

            // Building `AssetsList` once from the staged list avoids a change notification for
            // each added asset.
            AssetsList = new ObservableCollection<AssetInfo>(tmpAssetsList); //einmaliges Trigger - für alle gleichzeitig
            SelectSelectableAssets();
            RaisePropertyChanged(nameof(SelectedAssets));
        }

        private bool EnsureMandatoryIsLent(List<AssetInfo> assetInfos)
        {
            // An empty list passes. A single asset without an `IsLent` value fails the whole list.
            if (assetInfos.Any(x => !x.IsLent.HasValue))
            {
                ShowDialog(TextResources.Error_MandatoryCommand, null, TextResources.Yes);
                Logger.LogError("Mandatory IsLent Property not found");
                return false;
            }
            return true;
        }

        private async Task AddAssetCollection(Asset asset)
        {
            // A null asset, or an asset without a collection, adds nothing and does not trigger
            // the prompt.
            if (asset?.AssetCollectionId != null)
            {
                if (!importAssetCollections.HasValue)
                {
                    // A null result from the dialog would make `importAssetCollections.Value`
                    // below throw.
                    importAssetCollections = await UserDialogs.ConfirmAsync(ConfirmDialogText, null, TextResources.Yes, TextResources.No);
                }

                if (importAssetCollections.Value)
                {
                    var (errorCode, value) = await DataStoreProvider.GetDataStore<AssetCollectionInfo, IItemDataStore<AssetCollection>>().GetItem(asset.AssetCollectionId.Value);

                    if (EnsureMandatoryIsLent(value.LinkedAssets) == false)
                    {
                        assetsLoadFailed = true;
                        await NavigationService.GoBackAsync();
                        return;
                    }

                    if (errorCode.IsSuccessful)
                    {
                        // From a collection, only assets with the required status are added.
                        // `ToList` takes a snapshot before adding.
                        foreach (var linkedAssetInfo in value.LinkedAssets.Where(x => x.IsLent.Value == RequiredIsLentStatus).ToList())
                        {
                            AddAssetInfoToList(linkedAssetInfo);
                        }
                    }
                    else
                    {
                        ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                        Logger.LogError($"Error occured getting Collection for {nameof(Asset)} (ID: {asset.Id}): {errorCode.ToLocalizedString()}({errorCode.Value})");
                        assetsLoadFailed = true;
                        await NavigationService.GoBackAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Staging list shared by `HandleRawAssets` and `AddAssetCollection`. It is never cleared,
        /// so a second navigation with "Items" adds to what was staged before.
        /// </summary>
        private List<AssetInfo> tmpAssetsList = new List<AssetInfo>();

        private void AddAssetInfoToList(AssetInfo assetInfo)
        {
            // Duplicates are detected by `Id`, so the first instance seen is kept. This stops an
            // asset from appearing both directly and through its collection.
            if (!tmpAssetsList.Any(a => a.Id == assetInfo.Id))
            {
                tmpAssetsList.Add(assetInfo);
            }
        }

        internal IEnumerable<object> GetCollectionToUser()
        {
            // Returns the live collection itself, including the repeated workaround entry.
            return SelectedAssets;
        }
    }
}
