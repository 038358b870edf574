/*
 * Lists asset collections in a hierarchical master-data view that allows only single selection.
 * Tapping a collection logs it at debug level and opens its details page by Id before the
 * inherited tap handling runs.
 */
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.ViewModels.MasterData;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Prism.Navigation;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using System;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetCollectionsPageViewModel : HierarchicalMasterDataViewModel<AssetCollectionInfo, AssetCollection>
    {
        public AssetCollectionsPageViewModel(INavigationService navigationService, IHardwareNavigation hardwareNavigation, HierarchicalMasterDataViewModelOptions<AssetCollectionInfo, AssetCollection> options)
            : base(navigationService, hardwareNavigation, options)
        {
            AllowMultiSelect = false;
        }

        protected override async Task OnItemTapped(AssetCollectionInfo item)
        {
            using (Logger.TrackMethod(nameof(OnItemTapped)))
            {
                Logger.LogObject(item, "Tapped Item", LogEntryLevel.Debug);

                // Navigation is awaited first, so the base handling runs only after navigation to
                // the details page completes.
                await NavigateAsync("AssetCollectionDetails", ("Id", item.Id));
                await base.OnItemTapped(item);
            }
        }
    }
}
