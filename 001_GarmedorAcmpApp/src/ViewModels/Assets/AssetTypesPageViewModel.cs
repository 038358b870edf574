/*
 * Lists asset types in a hierarchical master data view. Selection is limited to one entry, and
 * tapping an entry opens that type's details page.
 */
using Garmedor.Logging;
using System.Threading.Tasks;
using Garmedor.Acmp.Data;
using Prism.Navigation;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Libs.Extensions;


namespace Garmedor.Acmp.App.ViewModels.Assets
{
    public class AssetTypesPageViewModel : MasterData.HierarchicalMasterDataViewModel<AssetTypeInfo, AssetType>
    {


        public AssetTypesPageViewModel(INavigationService navigationService, IHardwareNavigation hardwareNavigation, HierarchicalMasterDataViewModelOptions<AssetTypeInfo, AssetType> options) : base(navigationService, hardwareNavigation, options)
        {
            AllowMultiSelect = false;
        }

        #region Methods

        protected override async Task OnItemTapped(AssetTypeInfo item)
        {
            using (Logger.TrackMethod())
            {
                Logger.LogObject(item, "Tapped Item");
                // Navigation to the details page is keyed by the tapped item's Id and is awaited
                // before the base tap handling runs. Both steps happen inside the method tracking
                // scope.
                await NavigateAsync("AssetTypeDetails", ("Id", item.Id));           
                await base.OnItemTapped(item);
            }
        }
    

        #endregion
    }
}
