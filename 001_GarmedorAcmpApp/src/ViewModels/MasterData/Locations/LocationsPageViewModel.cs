/*
 * Backs the location list page: it refreshes the list on any location change, deletion or addition
 * event, and routes taps and the add action to the location pages. Adding and deleting are enabled
 * only when the server offers SaveLocations or DeleteLocations at version 1, and adding also needs
 * the user's add right for Location.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using AcmpConstants = Garmedor.Acmp.Data.Constants;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
	public class LocationsPageViewModel : HierarchicalMasterDataViewModel<LocationInfo, Location>
	{
		private readonly IRightGuard rightGuard;

		public LocationsPageViewModel(
				INavigationService navigationService,
				IHardwareNavigation hardwareNavigation,
				IEventAggregator eventAggregator,
				IRightGuard rightGuard,
				HierarchicalMasterDataViewModelOptions<LocationInfo, Location> options
			) : base(navigationService, hardwareNavigation, options)
		{
			this.rightGuard = rightGuard;

			// Each event refreshes the whole list, whatever location id it carries.
			eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(async _ => await Refresh());
			eventAggregator.GetEvent<LocationDeletedEvent>().Subscribe(async _ => await Refresh());
			eventAggregator.GetEvent<LocationAddedEvent>().Subscribe(async _ => await Refresh());
		}

		protected override async Task OnItemTapped(LocationInfo item)
		{
			using (var t = Logger.TrackMethod())
			{
				Logger.LogObject(item, "Tapped Item");
				// The tapped item's Id is passed under the Id parameter so the details page loads
				// that location.
				await NavigateAsync(NavigationConsts.Pages.Location.Details, (NavigationConsts.Parameters.Id, item.Id));
				// The base handler runs only after navigation has completed.
				await base.OnItemTapped(item);
			}
		}

		protected override bool CanExecuteAddItemCommand() => CommandVersionService.ContainsCommands((AcmpCommands.SaveLocations, 1));

		protected override bool CanExecuteDeleteCommand() => CommandVersionService.ContainsCommands((AcmpCommands.DeleteLocations, 1));

		/// <summary>
		/// Without the add right a dialog is shown, and neither the navigation nor the base handler
		/// runs.
		/// </summary>
		protected override async Task OnAddItem()
		{
			using (var t = Logger.TrackMethod())
			{
				if (!rightGuard.Check(AcmpConstants.RightIds.AddRights[typeof(Location)]))
				{
					ShowDialog(TextResources.NoRight);
					return;
				}

				await NavigateAsync(NavigationConsts.Pages.Location.New);
				await base.OnAddItem();
			}
		}
	}
}
