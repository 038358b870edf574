/*
 * Shows one asset collection together with a list of the assets in it, and offers commands to lend
 * or return the whole collection. Each command first checks that CommandVersionService lists the
 * needed command at version 1, then that the user holds the lend/return right. Only then does it
 * navigate to the lend or return page, passing the loaded collection as "Collection".
 */
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Prism.Commands;
using Prism.Navigation;
using System.Linq;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetCollectionDetailsPageViewModel : DetailsViewModel<AssetCollectionInfo, AssetCollection>
    {
        private readonly IRightGuard rightGuard;

        public AssetsListViewModel AssetsList { get; set; }
        public System.Windows.Input.ICommand LendCollectionCommand { get; set; }
        public System.Windows.Input.ICommand ReturnCollectionCommand { get; set; }
        /// <summary>
        /// True only when Item is loaded and at least one linked asset has IsLent false. A null
        /// Item yields null, which the comparison with true turns into false.
        /// </summary>
        public bool CanLendAssets => Item?.LinkedAssets.Any(a => a.IsLent == false) == true;
        public bool CanReturnAssets => Item?.LinkedAssets.Any(a => a.IsLent == true) == true;

        public AssetCollectionDetailsPageViewModel(INavigationService navigationService, DetailsViewModelOptions<AssetCollectionInfo, AssetCollection> options, BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> assetsListOptions, IRightGuard rightGuard)
            : base(navigationService, options)
        {
            this.rightGuard = rightGuard;

            // The criteria are built by a lambda, so Id is read each time the list asks for
            // criteria rather than fixed at construction.
            AssetsList = new AssetsListViewModel(navigationService, ActivityState, assetsListOptions, () => new AssetSearchCriteria()
            {
                AssetCollectionId = Id
            });
            // Both commands are enabled only while ActivityState.IsIdle is true, and Prism
            // re-queries this whenever that property signals a change.
            LendCollectionCommand = new DelegateCommand(async () => await ExecuteLendCollectionCommand()).ObservesCanExecute(() => ActivityState.IsIdle);
            ReturnCollectionCommand = new DelegateCommand(async () => await ExecuteReturnCollectionCommand()).ObservesCanExecute(() => ActivityState.IsIdle);
        }

        private async System.Threading.Tasks.Task ExecuteLendCollectionCommand()
        {
            // A missing command is reported before the right is checked, and either failure shows
            // a dialog and returns without navigating.
            if(CommandVersionService.ContainsCommands((AcmpCommands.LendAssetsCommand, 1)) == false) {
                ShowDialog(TextResources.MissingCommand);
                return;
            }

            if (rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset) == false)
            {
                ShowDialog(TextResources.NoRight);
                return;
            }

            await NavigateAsync("LendAsset", ("Collection", Item));
        }

        private async System.Threading.Tasks.Task ExecuteReturnCollectionCommand()
        {
            if (CommandVersionService.ContainsCommands((AcmpCommands.ReturnAssetsCommand, 1)) == false)
            {
                ShowDialog(TextResources.MissingCommand);
                return;
            }

            if (rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset) == false)
            {
                ShowDialog(TextResources.NoRight);
                return;
            }

            await NavigateAsync("ReturnAsset", ("Collection", Item));
        }
    }
}
