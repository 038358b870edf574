/*
 * Location picker view model that narrows the base master data list to the location kinds
 * requested through navigation. OnNavigatedTo reads the allowed kinds from the LocationKindsToShow
 * parameter and stores them before the base navigation logic runs. Filter then drops items of
 * other kinds and hands the rest to the base filter.
 */
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
    /// <summary>
    /// View model for select location view
    /// </summary>
    public class SelectLocationViewModel : SelectMasterDataViewModel<LocationInfo, Location>
    {
        private LocationKind[] locationKindsToShow;

        /// <inheritdoc />
        public SelectLocationViewModel(INavigationService navigationService, IHardwareNavigation hardwareNavigation,
            HierarchicalMasterDataViewModelOptions<LocationInfo, Location> options)
            : base(navigationService, hardwareNavigation, options)
        {
        }

        /// <inheritdoc />
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Logger.LogObject(parameters, "Navigating to");

            // Without the parameter, every defined kind is allowed, so no item is dropped by kind.
            if (!parameters.TryGetValue<LocationKind[]>("LocationKindsToShow", out var locationTypesToShow))
            {
                locationTypesToShow = (LocationKind[]) System.Enum.GetValues(typeof(LocationKind));
            }

            locationKindsToShow = locationTypesToShow;

            base.OnNavigatedTo(parameters);
        }

        /// <inheritdoc />
        protected override IEnumerable<LocationInfo> Filter(IEnumerable<LocationInfo> items)
        {
            // Kind filtering runs before the base filter, so the base filter only sees allowed
            // kinds.
            items = items.Where(x => locationKindsToShow.Contains(x.LocationKind));
            return base.Filter(items);
        }
    }
}
