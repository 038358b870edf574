/*
 * Backs the details page for one location. It shows the location, its sub-locations through
 * SubItemsHandler and its assets through AssetsList, and offers edit, duplicate, delete, map and
 * member/contact navigation. Prism event subscriptions keep the page current: a
 * LocationChangedEvent for this Id reloads the details, and a LocationDeletedEvent either clears
 * the page or reloads the sub-items. Editing and duplicating need both a server command check and
 * a user right check, and run inside a busy block. When the page deletes its own location, it
 * publishes LocationDeletedEvent only after removing its own handler.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Garmedor.Acmp.Data;
using Garmedor.Xamarin.DeviceServices;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AcmpConstants = Garmedor.Acmp.Data.Constants;
using TextResources = Garmedor.Acmp.App.Resources.TextResources;
using UniqueIdentifiableData = Garmedor.Acmp.Data.UniqueIdentifiableData;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
	public class LocationDetailsPageViewModel : DetailsViewModel<LocationInfo, Location>
	{
		private readonly IMapService mapService;
		private readonly IEventAggregator eventAggregator;
		/// <summary>
		/// Tokens from the constructor's subscriptions; AfterDelete and the finalizer use them to
		/// unsubscribe.
		/// </summary>
		private readonly SubscriptionToken locationDeletedEventToken;
		private readonly SubscriptionToken locationChangedEventToken;

		public ICommand MapCommand { get; }
		public AssetsListViewModelBase AssetsList { get; }
		public MasterDataWithSubItemsHandler<LocationInfo, Location> SubItemsHandler { get; set; }
		public ICommand EditItemCommand { get; }
		public ICommand DuplicateItemCommand { get; }
		public ICommand ShowMembersCommand { get; }
		public ICommand ShowContactPersonsCommand { get; }
		public bool IsNewMemberlistAvailable { get; private set; }

		public LocationDetailsPageViewModel(
				INavigationService navigationService,
				HierarchicalMasterDataDetailsViewModelOptions<LocationInfo, Location> options,
				AssetsListViewModelFactory assetsListViewModelFactory,
				IMapService mapService,
				IDialogService dialogService,
				ISortManager<LocationInfo> sortManager,
				ISortMethodService sortMethodService,
				IEventAggregator eventAggregator
		) : base(navigationService, options)
		{
			this.mapService = mapService;
			this.eventAggregator = eventAggregator;

			// If the deleted location is the one shown, the page drops its item and Id; any other
			// deletion reloads the sub-item list, which may have listed it.
			locationDeletedEventToken = this.eventAggregator.GetEvent<LocationDeletedEvent>().Subscribe(id =>
			{
				if (Id != null && Id == id)
				{
					Item = null;
					Id = null;
				}
				else
				{
					SubItemsHandler.LoadSubItemsCommand.Execute(null);
				}
			});
			// Only a change to the shown location reloads the details; other ids are ignored.
			locationChangedEventToken = this.eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(id =>
			{
				if (Id != null && Id == id)
					LoadDetailsCommand.Execute(null);
			});

			// Both commands stay disabled unless the server supports the needed commands and no
			// activity is running; ObservesProperty re-evaluates CanExecute whenever IsIdle
			// changes.
			EditItemCommand = new DelegateCommand(async () => await ExecuteEditItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle)
				.ObservesProperty(() => ActivityState.IsIdle);
			DuplicateItemCommand = new DelegateCommand(async () => await ExecuteDuplicateItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle)
				.ObservesProperty(() => ActivityState.IsIdle);
			// The criteria lambda reads Id each time it is invoked, so the asset list follows
			// whichever location is loaded rather than the Id at construction.
			AssetsList = assetsListViewModelFactory.Create(() => new AssetSearchCriteria { LocationId = Id }, ActivityState);
			SubItemsHandler = new MasterDataWithSubItemsHandler<LocationInfo, Location>(() => Item, ActivityState, Logger, UserDialogs, DataStoreProvider, Device, dialogService, sortManager, sortMethodService, async (item) => await ExecuteSubItemTappedCommandAsync(item));

			MapCommand = new DelegateCommand<Address>(async (address) => await ExecuteMapCommand(address)).ObservesCanExecute(() => ActivityState.IsIdle);
			// Passes the location itself and the kind name "Members" or "ContactPersons" to a
			// shared selection page, without the EditMode parameter that the new-location page
			// sends.
			ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync(NavigationConsts.Pages.MasterData.SelectMembersOrContacts, (nameof(Item), Item), (NavigationConsts.Parameters.ItemKind, nameof(Item.Members))));
			ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync(NavigationConsts.Pages.MasterData.SelectMembersOrContacts, (nameof(Item), Item), (NavigationConsts.Parameters.ItemKind, nameof(Item.ContactPersons))));
		}

		/// <summary>
		/// Editing and duplicating need both GetLocation and SaveLocations at version 1; if either
		/// is missing, both commands are disabled.
		/// </summary>
		private bool CanExecuteEditItem() => CommandVersionService.ContainsCommands((AcmpCommands.GetLocation, 1), (AcmpCommands.SaveLocations, 1));

		protected override bool CanDeleteItemCommand() => CommandVersionService.ContainsCommands((AcmpCommands.DeleteLocations, 1));

		/// <summary>
		/// Deletion goes ahead only if the user answers Yes in a confirmation that names the
		/// location.
		/// </summary>
		protected override async Task<bool> ShouldDelete() => await UserDialogs.ConfirmAsync(string.Format(TextResources.ConfirmationNeeded_DeleteItemWithSubitems, Item.Name), TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No);

		protected async Task ExecuteSubItemTappedCommandAsync(LocationInfo item)
		{
			using (var t = Logger.TrackMethod())
			{
				// A null tap does nothing; otherwise the details page opens with the tapped
				// sub-location's Id.
				if (item != null)
				{
					Logger.LogObject(item, "Tapped Item");
					await NavigateAsync(NavigationConsts.Pages.Location.Details, (nameof(Id), item.Id));
				}
			}
		}

		protected AssetSearchCriteria GetCorrespondingAssetsSearchCriteria() => new AssetSearchCriteria { LocationId = Item.Id };

		private async Task ExecuteMapCommand(Address address)
		{
			using (var t = Logger.TrackMethod())
			{
				try
				{
					// Empty addresses are ignored. Any exception from the map service is logged
					// and shown as not supported by the device, so the command does not throw.
					if (!address.IsEmpty())
					{
						Logger.LogObject(address, "Tapped Item");
						await mapService.ShowInAppAsync(address.Street, address.PostalCode, address.City, address.Country);
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					ShowDialog(TextResources.Error_NotSupportedByDevice, TextResources.Error);
				}
			}
		}

		private async Task ExecuteDuplicateItemCommand()
		{
			using (var t = Logger.TrackMethod())
			{
				// The early return and the busy block keep a second tap from starting another
				// navigation while the first one is still running.
				if (ActivityState.IsBusy)
					return;

				using (ActivityState.BusyBlock())
				{
					if (!RightGuard.Check(AcmpConstants.RightIds.AddRights[typeof(Location)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					// The duplicate page receives the source Id and CreateDuplicate set to true.
					await NavigateAsync(NavigationConsts.Pages.Location.Duplicate, (nameof(Id), Item.Id), ("CreateDuplicate", true));
				}
			}
		}

		private async Task ExecuteEditItemCommand()
		{
			using (var t = Logger.TrackMethod())
			{
				// Same guard as for duplicating, but the edit right for the Location type is
				// checked before navigating.
				if (ActivityState.IsBusy)
					return;

				using (ActivityState.BusyBlock())
				{
					if (!RightGuard.Check(AcmpConstants.RightIds.EditRights[typeof(Location)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					await NavigateAsync(NavigationConsts.Pages.Location.Edit, (nameof(Id), Item.Id));
				}
			}
		}

		protected override void AfterDelete()
		{
			base.AfterDelete();

			// Unsubscribing first keeps this page's own handler from receiving the deletion it
			// publishes; other subscribers still get Id.Value, which must be set at this point.
			eventAggregator.GetEvent<LocationDeletedEvent>().Unsubscribe(locationDeletedEventToken);
			eventAggregator.GetEvent<LocationDeletedEvent>().Publish(Id.Value);
		}

		protected override Task OnDetailsLoaded()
		{
			Title = Item?.Name;
			return base.OnDetailsLoaded();
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// A scanning result is handed to the asset list by forwarding the whole parameter set.
			if (parameters.TryGetValue(NavigationConsts.Parameters.ScanningResult, out object scanResult))
			{
				new NavigationParameters().Add(NavigationConsts.Parameters.ScanningResult, scanResult);
				AssetsList.OnNavigatedTo(parameters);
			}

			// Version 2 of GetLocation enables the newer member list; the private setter raises no
			// notification, so the change is raised by hand.
			IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((AcmpCommands.GetLocation, 2));
			RaisePropertyChanged(nameof(IsNewMemberlistAvailable));
		}

		/// <summary>
		/// Removes both event subscriptions when the view model is finalized.
		/// </summary>
		~LocationDetailsPageViewModel()
		{
			eventAggregator.GetEvent<LocationChangedEvent>().Unsubscribe(locationChangedEventToken);
			eventAggregator.GetEvent<LocationDeletedEvent>().Unsubscribe(locationDeletedEventToken);
		}
	}
}
