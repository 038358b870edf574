/*
 * Backs the detail page for a single asset: it wires commands for editing, duplicating, deleting,
 * lending, returning and opening related records, and it builds custom-field nodes for display
 * once details arrive. Most actions pass three gates before navigating: the server must offer the
 * needed command versions, the user must hold the matching right, and the asset must be in a
 * suitable state. The shared ActivityState busy flag disables commands while work runs.
 * Subscriptions to asset-changed and asset-deleted events keep the page in step with changes made
 * elsewhere, reloading or clearing the shown asset when the event's id matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;


namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetDetailsPageViewModel : DetailsViewModel<AssetInfo, Asset>
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IVisibilityGuard visibilityGuard;
        private readonly IRightGuard rightGuard;
        private readonly IToastService toastService;
        private readonly IAssetCustomFieldService assetCustomFieldService;
        /// <summary>
        /// Rebuilt from scratch on each details load by ProcessCustomFields, so nodes from an
        /// earlier load never linger.
        /// </summary>
        private readonly List<CustomFieldNode> customFieldNodes;
        private readonly SubscriptionToken assetChangedEventToken;
        private readonly SubscriptionToken assetDeletedEventToken;

        /// <summary>
        /// Falls back to false while no asset is loaded, so bindings can read it before details
        /// arrive.
        /// </summary>
        public bool HasSharedAttributes => Item?.HasSharedAttributes ?? false;
        public AssetDetailsPageViewModel(DetailsViewModelOptions<AssetInfo, Asset> options, INavigationService navigationService,
            IAssetCustomFieldService assetCustomFieldService, IEventAggregator eventAggregator, IRightGuard rightGuard,
            IVisibilityGuard visibilityGuard) : base(navigationService, options)
        {
            this.visibilityGuard = visibilityGuard;
            this.assetCustomFieldService = assetCustomFieldService;
            this.eventAggregator = eventAggregator;
            this.rightGuard = rightGuard;
            toastService = options.ToastService;
            customFieldNodes = new List<CustomFieldNode>();

            // Edit and Duplicate share one can-execute rule; only IsIdle is observed, so a change
            // in the custom-field service's Loaded flag is picked up the next time the busy state
            // changes.
            EditItemCommand = new DelegateCommand(async () => await ExecuteEditItemCommand(),
                    () => CanExecuteEditItem() && ActivityState.IsIdle)
                .ObservesProperty(() => ActivityState.IsIdle);
            DuplicateItemCommand = new DelegateCommand(async () => await ExecuteDuplicateItemCommand(),
                    () => CanExecuteEditItem() && ActivityState.IsIdle)
                .ObservesProperty(() => ActivityState.IsIdle);

            ShowContactCommand = CreateNavigationCommandWithNullableId("ContactDetails");
            ShowDepartmentCommand = CreateNavigationCommandWithNullableId("DepartmentDetails");
            ShowLocationCommand = CreateNavigationCommandWithNullableId("LocationDetails");
            ShowCostCenterCommand = CreateNavigationCommandWithNullableId("CostCenterDetails");
            ShowCompanyCommand = CreateNavigationCommandWithNullableId("CompanyDetails");
            ShowContractCommand = CreateNavigationCommandWithNullableId("ContractDetails");
            ShowAssetCollectionCommand = CreateNavigationCommandWithNullableId("AssetCollectionDetails");
            // Lending is offered only once the loaded asset reports a non-null IsLent; because
            // Item is not observed here, OnDetailsLoaded re-raises CanExecuteChanged after each
            // load.
            LendAssetCommand = new DelegateCommand(async () => await ExecuteLendAssetCommand(),
                    () => ActivityState.IsIdle && Item != null && Item is { IsLent: not null })
                .ObservesProperty(() => ActivityState.IsIdle);
            ReturnAssetCommand = new DelegateCommand(async () => await ExecuteReturnAssetCommand(),
                    () => ActivityState.IsIdle && Item != null && Item is { IsLent: not null })
                .ObservesProperty(() => ActivityState.IsIdle); ;
            // ObservesCanExecute makes IsIdle itself the can-execute value, so tab navigation is
            // blocked while any busy block is open.
            NavigateMoreItemCommand = new DelegateCommand<MenuItem>(async (MenuItem item) => await ExecuteNavigateMoreItem(item))
            .ObservesCanExecute(() => ActivityState.IsIdle);

            // Evaluated once at construction, so visibility or command-version changes after that
            // do not alter the tab list.
            MoreTabItems = new ObservableCollection<MenuItem>(DetermineTabItems());

            // A change event for this asset re-runs the load, which in turn reaches
            // OnDetailsLoaded and rebuilds custom fields; events for other ids are ignored.
            assetChangedEventToken = this.eventAggregator.GetEvent<AssetChangedEvent>().Subscribe(id =>
            {
                if (Id != null && (Id == id))
                    LoadDetailsCommand.Execute(null);
            });

            // Clearing both Item and Id drops the shown asset when it was deleted from another
            // page.
            assetDeletedEventToken = this.eventAggregator.GetEvent<AssetDeletedEvent>().Subscribe(id =>
            {
                if (Item != null && Item.Id == id)
                {
                    Item = null;
                    Id = null;
                }
            });

            SelectedTab = 0;
        }

        private async Task ExecuteNavigateMoreItem(MenuItem item)
        {
            using (ActivityState.BusyBlock())
            {
                Logger.LogObject(item, "Navigate to");
                // The current asset is passed as "Parent" together with its Id, so the target tab
                // page gets both the key and the loaded object.
                await NavigateAsync(item.Path, ("Id", Id!.Value),("Parent",Item));
            }
        }

        public ObservableCollection<MenuItem> MoreTabItems { get; set; }

        public ICommand EditItemCommand { get; }
        public ICommand DuplicateItemCommand { get; }

        public ICommand ShowContactCommand { get; }
        public ICommand ShowDepartmentCommand { get; }
        public ICommand ShowLocationCommand { get; }
        public ICommand ShowCostCenterCommand { get; }
        public ICommand ShowCompanyCommand { get; }
        public ICommand ShowContractCommand { get; }
        public ICommand ShowAssetCollectionCommand { get; }
        public ICommand NavigateMoreItemCommand { get; set;  }
        public DelegateCommand LendAssetCommand { get; }
        public DelegateCommand ReturnAssetCommand { get; }
        /// <summary>
        /// True when the asset has shared attributes or belongs to an asset collection; with no
        /// Item both parts evaluate false.
        /// </summary>
        public bool ShowLegend =>
        (Item?.HasSharedAttributes ?? false) || Item?.AssetCollectionId!=null;
        private int selectedTab;

        public int SelectedTab
        {
            get => selectedTab;
            set
            {
                SetProperty(ref selectedTab, value);
            }
        }
        public MenuItem SelectedMoreTabItem
        {
            get
            {
                return null;
            }

            set
            {
                RaisePropertyChanged();
            }
        }
       
        public ObservableCollection<NodeViewModel> CustomFieldsNodes { get; set; } = new ObservableCollection<NodeViewModel>();

        private bool CanExecuteEditItem()
        {
            // Needs GetAsset at version 3 and SaveAssets at version 1 on the server, and also
            // needs the custom fields to be loaded, because the edit pages depend on them.
            return CommandVersionService.ContainsCommands(
                (AcmpCommands.GetAsset, 3),
                (AcmpCommands.SaveAssets, 1)
                ) && assetCustomFieldService.Loaded;
        }

        protected override bool CanDeleteItemCommand()
        {
            return CommandVersionService.ContainsCommands(
                (AcmpCommands.DeleteAssets, 1)
                );
        }
        /// <summary>
        /// The commands are refreshed first so their enabled state reflects the newly loaded Item
        /// before the custom-field work starts.
        /// </summary>
        protected override async Task OnDetailsLoaded()
        {
            ReturnAssetCommand?.RaiseCanExecuteChanged();
            LendAssetCommand?.RaiseCanExecuteChanged();
            await ProcessCustomFields();
            
            await base.OnDetailsLoaded();
        }

        /// <summary>
        /// A null item is rejected with an error dialog rather than shown as an empty page.
        /// </summary>
        protected override bool IsValidItem(Asset item)
        {
            if (item == null)
            {
                ShowDialog(TextResources.Error_NoVisibilityOnAssetType, TextResources.Error);
                return false;
            }

            return true;
        }

        private async Task ExecuteLendAssetCommand()
        {
            if (Item == null)
                return;

            // Each check returns after showing its own dialog, so at most one message appears.
            // Order: server command support and a known lend state, then the user's right, then
            // the current rental state.
            if (!CommandVersionService.ContainsCommands((AcmpCommands.LendAssetsCommand, 1),
                    (AcmpCommands.GetAssetCollection, 2))
                || Item.IsLent == null)
            {
                ShowDialog(TextResources.MissingCommand);
                return;
            }

            if (!rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset))
            {
                ShowDialog(TextResources.NoRight);
                return;
            }

            // For example, with RentalInfo.IsLent false the lend page opens with a one-element
            // list holding this asset; if it is already lent, an error dialog is shown instead.
            if (!Item.RentalInfo.IsLent)
            {
                await NavigateAsync("LendAsset",
                    ("Items", new List<AssetInfo> { this.Item }));
            }
            else
            {
                ShowDialog(TextResources.Error_AlreadyLentAsset_Msg,
                    TextResources.Error_AlreadyLentAsset);
            }
        }

        private async Task ExecuteReturnAssetCommand()
        {
            if (Item == null)
                return;
            // Mirrors the lend checks, but it needs ReturnAssetsCommand and leads to the return
            // page only when the asset is currently lent.
            if (!CommandVersionService.ContainsCommands((AcmpCommands.ReturnAssetsCommand, 1),
                    (AcmpCommands.GetAssetCollection, 2))
                || Item.IsLent == null)
            {
                ShowDialog(TextResources.MissingCommand);
                return;
            }

            if (!rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset))
            {
                ShowDialog(TextResources.NoRight);
                return;
            }

            if (Item.RentalInfo.IsLent)
            {
                await NavigateAsync("ReturnAsset",
                    ("Items", new List<AssetInfo> { this.Item }));
            }
            else
            {
                ShowDialog(TextResources.Error_NotLentAsset_Msg,
                    TextResources.Error_NotLentAsset);
            }
        }

        private async Task ProcessCustomFields()
        {

            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                customFieldNodes.Clear();
                var observableCollection = new ObservableCollection<NodeViewModel>();

                // The final false argument is passed straight to the service; each result may
                // carry parsed nodes, an error, or both.
                var parsedCustomFields = assetCustomFieldService.CreateNodes(Item.SingleFieldValues, Item.AssetType, false);
                foreach (var customFieldResult in parsedCustomFields)
                {
                    // A result without parsed nodes adds nothing, but its error, if any, is still
                    // reported below.
                    if (customFieldResult.ParsedNodes != null)
                    {
                        customFieldNodes.Add(customFieldResult.ParsedNodes);
                    }

                    var error = customFieldResult.Error;
                    // Either part being set counts as an error. The dialog is shown once per
                    // faulty result, so three bad fields produce three calls.
                    if (error.path != null || error.value != null)
                    {
                        Logger.LogError($"Custom Field Path: '{ customFieldResult.Error.path }'\n Custom Field Value: '{ customFieldResult.Error.value }'");
                        ShowDialog(TextResources.NotAllFieldsFormatValid);
                    }
                }
                var nodes = customFieldNodes.Select(x => x.Node);
                foreach (var item in nodes)
                {
                    observableCollection.Add(item);
                }
                // The bound collection is swapped for a new instance instead of being edited in
                // place.
                CustomFieldsNodes = observableCollection;
                // A null property name signals that every property changed, so CustomFieldsNodes,
                // HasSharedAttributes, ShowLegend and the rest are all re-read by the view.
                RaisePropertyChanged(null);
                await Task.CompletedTask;
            }
        }

        private async Task ExecuteDuplicateItemCommand()
        {
            using (Logger.TrackMethod())
            {
                // The busy check comes before the busy block is entered, so a second tap while a
                // navigation is running returns at once.
                if (ActivityState.IsBusy)
                    return;

                using (ActivityState.BusyBlock())
                {
                    // Duplicating needs the add right for assets, not the edit right, because it
                    // creates a new record.
                    if (!rightGuard.Check(RightIds.AddRights[typeof(Asset)]))
                    {
                        ShowDialog(TextResources.NoRight);
                        return;
                    }

                    // SelectedTab is forwarded so the duplicate page can open on the tab the user
                    // was viewing; CreateDuplicate marks the target as a copy rather than an edit.
                    await NavigateAsync("DuplicateAsset",
                        ("Id", Item.Id),
                        ("SelectedTab",SelectedTab),
                        ("CreateDuplicate", true));
                }
            }
        }
        private async Task ExecuteEditItemCommand()
        {
            using (Logger.TrackMethod())
            {
                if (ActivityState.IsBusy)
                    return;

                using (ActivityState.BusyBlock())
                {
                    if (!rightGuard.Check(RightIds.EditRights[typeof(Asset)]))
                    {
                        ShowDialog(TextResources.NoRight);
                        return;
                    }

                    // SelectedTab is passed along the same way as for duplication, so the edit
                    // page can open on the matching tab.
                    await NavigateAsync("EditAsset",
                        ("Id", Item.Id),
                        ("SelectedTab", SelectedTab));
                }
            }
        }

        protected override async Task ExecuteDeleteItemCommand()
        {
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock())
            {
                if (!rightGuard.Check(RightIds.DeleteRights[typeof(Asset)]))
                {
                    ShowDialog(TextResources.NoRight);
                    return;
                }
                // The asset's name is inserted into the confirmation text. Declining the prompt
                // leaves everything unchanged, with no message.
                if (await UserDialogs.ConfirmAsync(string.Format(TextResources.ConfirmationNeeded_DeleteItem, Item.Name), TextResources.ConfirmationNeeded,
                    TextResources.Yes, TextResources.No))
                {
                    var result = await DataStoreProvider.GetDataStore<AssetInfo, IDeleteableDataStore<AssetInfo>>().DeleteItems(this.Item);
                    if (result.IsSuccessful)
                    {
                        // Unsubscribing before publishing stops this page's own deleted handler
                        // from nulling Item and Id, so Id.Value and the back navigation below
                        // still see the asset.
                        eventAggregator.GetEvent<AssetDeletedEvent>().Unsubscribe(assetDeletedEventToken);
                        eventAggregator.GetEvent<AssetDeletedEvent>().Publish(Id.Value);
                        // The "Deleted" parameter with ErrorCode.Ok tells the previous page that
                        // the removal succeeded.
                        await NavigationService.GoBackAsync(("Deleted", ErrorCode.Ok));
                    }
                    else
                    {
                        // A failed delete stays on the page and shows the localized result text.
                        ShowDialog(result.ToLocalizedString(), TextResources.Error, TextResources.OK);
                    }
                }
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(parameters, "Navigating to");
                base.OnNavigatedTo(parameters);
                // The base handler runs first and reads the parameters; if no Id results, the page
                // navigates back.
                if (!Id.HasValue)
                {
                    await NavigationService.GoBackAsync();
                }

                if (parameters["SelectedTab"] != null)
                {
                    // An incoming tab index restores the tab chosen on the page that navigated
                    // here, such as an edit page passing it back.
                    SelectedTab = (int)parameters["SelectedTab"];
                }

                // The page still opens when custom fields are missing, but the user is warned;
                // edit and duplicate stay disabled through CanExecuteEditItem.
                if (!assetCustomFieldService.Loaded)
                {
                    ShowDialog(TextResources.CustomFieldsNotLoadedInAssetDetails, TextResources.Error);
                }
            }
        }

        protected override void AfterDelete()
        {
            base.AfterDelete();
            // Uses the same unsubscribe-then-publish order as ExecuteDeleteItemCommand, so other
            // listeners learn of the deletion while this page keeps its Id.
            eventAggregator.GetEvent<AssetDeletedEvent>().Unsubscribe(assetDeletedEventToken);
            eventAggregator.GetEvent<AssetDeletedEvent>().Publish(Id.Value);
        }

        ~AssetDetailsPageViewModel()
        {
            // Releases both event subscriptions when the view model is finalized.
            eventAggregator.GetEvent<AssetChangedEvent>().Unsubscribe(assetChangedEventToken);
            eventAggregator.GetEvent<AssetDeletedEvent>().Unsubscribe(assetDeletedEventToken);
        }

        private IEnumerable<MenuItem> DetermineTabItems()
        {
            // Documents appear only when that action directory is visible to the user.
            if (visibilityGuard.Check(ActionDirectoryIds.Documents))
                yield return new MenuItem
                {
                    IconResource = "document.png",
                    Title = TextResources.Documents,
                    Path = "AssetDocuments"
                };

            // Tickets need both helpdesk visibility and server support for GetHelpdeskSettings
            // version 2.
            if (visibilityGuard.Check(ActionDirectoryIds.Helpdesk) && CommandVersionService.ContainsCommands((AcmpCommands.GetHelpdeskSettings, 2)))
                yield return new MenuItem
                {
                    IconResource = "helpdesktickets.png",
                    Title = TextResources.Tickets,
                    Path = "AssetTickets"
                };

            // Linked assets are listed without any check, so the list always holds at least this
            // entry.
            yield return new MenuItem
            {
                IconResource = "asset.png",
                Title = TextResources.LinkedAssets,
                Path = "AssetLinks"
            };
        }
    }
}
