/*
 * Shows one contract together with the assets linked to it and its ContractInfo sub-items. The
 * constructor builds an asset list whose search criteria carry this contract's Id, and a sub-item
 * handler that shares the page's ActivityState, logger, dialogs and data store. A tap on a
 * sub-item goes through ExecuteSubItemTappedCommandAsync, which opens another ContractDetails page
 * for that child, so details pages can stack down the contract hierarchy.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
    /// <summary>
    /// Display Details of a single Contract
    /// </summary>
    public class ContractDetailsPageViewModel : DetailsViewModel<ContractInfo, Contract>
    {
        public MasterDataWithSubItemsHandler<ContractInfo, Contract> SubItemsHandler { get; set; }

        public AssetsListViewModelBase AssetsList { get; }

        #region Life Cycle

        public ContractDetailsPageViewModel(INavigationService navigationService, 
            IDialogService dialogService, 
            ISortManager<ContractInfo> sortManager, 
            ISortMethodService sortMethodService,
            HierarchicalMasterDataDetailsViewModelOptions<ContractInfo, Contract> options,
            AssetsListViewModelFactory assetsListViewModelFactory) 
            : base(navigationService, options)
        {
            // The criteria come from a lambda, so the asset list reads Id each time it builds
            // criteria rather than taking the value Id holds during construction.
            AssetsList = assetsListViewModelFactory.Create(() => new AssetSearchCriteria{ ContractId = Id}, ActivityState);

            // Passing () => Item instead of Item lets the handler read whatever Item currently
            // holds each time it needs the contract.
            SubItemsHandler = new MasterDataWithSubItemsHandler<ContractInfo, Contract>(
                                                    () => Item,
                                                    ActivityState,
                                                    Logger,
                                                    UserDialogs,
                                                    DataStoreProvider,
                                                    Device,
                                                    dialogService,
                                                    sortManager,
                                                    sortMethodService,
                                                    async item => await ExecuteSubItemTappedCommandAsync(item));
        }

        // Contracts are read only: no data store deletes them.
        protected override bool CanDeleteItemCommand() => false;

        /// <summary>
        /// Opens a nested details page for a tapped sub-item, reusing the same "ContractDetails"
        /// route with the child's Id as the "Id" parameter; a null item does nothing beyond the
        /// method tracking.
        /// </summary>
        protected async Task ExecuteSubItemTappedCommandAsync(ContractInfo item)
        {
            using(Logger.TrackMethod())
            {
                if (item != null)
                {
                    Logger.LogObject(item, "Tapped Item");
                    await NavigateAsync("ContractDetails", ("Id", item.Id));
                }
            }
        }
        #endregion
    }
}
