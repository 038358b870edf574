/*
 * Backs the page for creating, editing or duplicating a location. The mode sets the title and
 * decides which event AfterSave publishes: LocationAddedEvent for new items, LocationChangedEvent
 * for edits and copies. FilterUnavailableLocationTypes narrows the choice of LocationKind based on
 * the parent location; it runs after details load and is passed as a callback to the select and
 * delete contexts. Name is checked through the property validator with a predicate from the
 * SaveLocations_V1 schema, and Validate also checks it for blanks.
 */
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Libs.Services.PublicApiSchema.Schemas;
using Garmedor.Acmp.Data;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism;
using Acr.UserDialogs;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Locations
{
	public class NewLocationPageViewModel : NewItemPageViewModel<LocationInfo, Location, SelectContexts, DeleteContexts, ScanContexts>
	{
		/// <summary>
		/// Set by OnNew, OnEdit or OnDuplicate; one of them must run before AfterSave publishes to
		/// it.
		/// </summary>
		private PubSubEvent<System.Guid> publishEvent;
		/// <summary>
		/// Parent from the last successful lookup in FilterUnavailableLocationTypes.
		/// </summary>
		private Location parentLocation;

		public string Name { get => Item?.Name; set { if (Item?.Name != value) { Item.Name = value; RaisePropertyChanged(); } } }

		public LocationKind LocationKind
		{
			// Before an item exists the getter reports Location, and the setter ignores any value.
			get => Item?.LocationKind ?? LocationKind.Location;
			set
			{
				if (Item != null && Item.LocationKind != value)
				{
					Item.LocationKind = value;
					RaisePropertyChanged();
					RaisePropertyChanged(nameof(Item));
					RaisePropertyChanged(nameof(IsAddressVisible));
					OnItemChanged();
				}
			}
		}

		/// <summary>
		/// A room lies in a building, so it has no address of its own.
		/// </summary>
		public bool IsAddressVisible => LocationKind != LocationKind.Room;

		/// <summary>
		/// Starts with every enum value; FilterUnavailableLocationTypes replaces it once the parent
		/// is known.
		/// </summary>
		public List<LocationKind> LocationKinds { get; private set; } = System.Enum.GetValues(typeof(LocationKind)).Cast<LocationKind>().ToList();

		/// <summary>
		/// A new context is built on each access, so it wraps the current Item; the select and
		/// delete contexts receive the kind filter as a callback.
		/// </summary>
		protected override SelectContexts InternalSelectContext => new SelectContexts(Item, Logger, async () => await FilterUnavailableLocationTypes());
		protected override DeleteContexts InternalDeleteContext => new DeleteContexts(Item, async () => await FilterUnavailableLocationTypes());
		protected override ScanContexts InternalScanContext => new ScanContexts(Item);

		public ICommand ShowMembersCommand { get; }
		public ICommand ShowContactPersonsCommand { get; }
		public bool IsNewMemberlistAvailable { get; private set; }

		public NewLocationPageViewModel(
			INavigationService navigationService,
			DetailsViewModelOptions<LocationInfo, Location> options,
			IEventAggregator eventAggregator,
			IAcmpSettingsProvider acmpSettings,
			IBasePropertyValidator propertyValidator,
			IPermissions permissionService,
			IAcmpSchemaService acmpSchemaService
		) : base(navigationService, options, eventAggregator, acmpSettings, propertyValidator, permissionService, acmpSchemaService)
		{
			// Looked up once here; if the schema, its Name element or the predicate is missing,
			// the validator reports no error for Name.
			var validationPredicate = AcmpSchemaService.GetSchema<SaveLocationsSchema>("SaveLocations_V1")?.GetApiSchemaElement<string>(nameof(Location.Name))?.GetValidationPredicate();
			propertyValidator.Register(nameof(Name), value =>
			{
				if (validationPredicate == null)
				{
					return null;
				}
				// SchemaErrorCode.Ok maps to null, meaning valid; any other code becomes its
				// localized message.
				var localizedErrorCode = validationPredicate((string)value);
				return localizedErrorCode == Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaErrorCode.Ok ? null : localizedErrorCode.ToLocalizedString();
			});

			// Same selection page and parameters as on the details page, plus EditMode set to
			// true.
			ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync(NavigationConsts.Pages.MasterData.SelectMembersOrContacts, (nameof(Item), Item), (NavigationConsts.Parameters.ItemKind, nameof(Item.Members)), (NavigationConsts.Parameters.EditMode, true)));
			ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync(NavigationConsts.Pages.MasterData.SelectMembersOrContacts, (nameof(Item), Item), (NavigationConsts.Parameters.ItemKind, nameof(Item.ContactPersons)), (NavigationConsts.Parameters.EditMode, true)));
		}

		/// <summary>
		/// A child must have a kind ranked above its parent's by enum value. Example: a parent at
		/// value 1 allows only kinds valued 2 and up; a Location parent also allows Location. If
		/// nothing is left, Room is the only choice.
		/// </summary>
		public async Task FilterUnavailableLocationTypes()
		{
			if (Item.ParentId != null)
			{
				// If the lookup fails, LocationKinds keeps its previous list.
				var result = await DataStoreProvider.GetDataStore<LocationInfo, IItemDataStore<Location>>().GetItem(Item.ParentId.Value);
				if (result.Item1.IsSuccessful)
				{
					parentLocation = result.Item2;
					var list = System.Enum.GetValues(typeof(LocationKind)).Cast<LocationKind>().Where(x => (int)x > (int)parentLocation.LocationKind);
					if (parentLocation.LocationKind == LocationKind.Location)
					{
						// Prepending puts Location first, so it becomes the fallback chosen below
						// when the current kind is not allowed.
						list = list.Prepend(LocationKind.Location);
					}

					if (!list.Any())
					{
						list = list.Append(LocationKind.Room);
					}

					LocationKinds = list.ToList();
				}
			}
			else
			{
				LocationKinds = System.Enum.GetValues(typeof(LocationKind)).Cast<LocationKind>().ToList();
			}

			// If the current kind is no longer allowed, the first allowed kind is set through the
			// property, which notifies and calls OnItemChanged. Both properties are raised anyway,
			// because the list may change while the kind stays the same.
			if (!LocationKinds.Contains(LocationKind))
			{
				LocationKind = LocationKinds.First();
			}
			RaisePropertyChanged(nameof(LocationKind));
			RaisePropertyChanged(nameof(LocationKinds));
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			using (var t = Logger.TrackMethod())
			{
				Logger.LogObject(parameters, "Navigating to");
				base.OnNavigatedTo(parameters);
				// Version 2 of SaveLocations enables the newer member list; the change is raised
				// by hand because the setter is private and raises nothing.
				IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((Libs.Services.AcmpCommands.SaveLocations, 2));
				RaisePropertyChanged(nameof(IsNewMemberlistAvailable));
			}
		}

		protected override async Task OnNew()
		{
			Title = TextResources.NewLocation;
			publishEvent = EventAggregator.GetEvent<LocationAddedEvent>();
			await Task.CompletedTask;
		}

		protected override Task OnEdit()
		{
			Title = TextResources.EditLocation;
			publishEvent = EventAggregator.GetEvent<LocationChangedEvent>();
			return Task.CompletedTask;
		}

		protected override Task OnDuplicate()
		{
			Title = TextResources.CopyLocation;
			publishEvent = EventAggregator.GetEvent<LocationChangedEvent>();
			return Task.CompletedTask;
		}

		protected override async Task OnDetailsLoaded()
		{
			await base.OnDetailsLoaded();
			// Item has just been loaded, so Name is raised again before the kinds are filtered
			// against the loaded item's parent.
			RaisePropertyChanged(nameof(Name));
			await FilterUnavailableLocationTypes();
		}

		protected override void AfterSave()
		{
			publishEvent.Publish(Item.Id);
		}

		protected override bool Validate()
		{
			// An empty or whitespace-only name fails: a dialog is shown and the first tab is
			// selected before returning false.
			if (string.IsNullOrWhiteSpace(Item.Name))
			{
				ShowDialog(TextResources.MandatoryFieldsNotFilled_Text, TextResources.MandatoryFieldsNotFilled_Title);
				SelectedTab = 0;
				return false;
			}

			return true;
		}

		protected override Task BeforeValidation() => Task.CompletedTask;
	}

	/// <summary>
	/// Holds scan targets that write scanned text straight into the given location's Name or
	/// Description.
	/// </summary>
	public class ScanContexts
	{
		public ScanContext Name { get; }
		public ScanContext Description { get; }

		public ScanContexts(Location location)
		{
			// The lambdas capture the location passed in, so a scan writes to that object even if
			// Item is replaced later.
			Name = new ScanContext(text => location.Name = text);
			Description = new ScanContext(text => location.Description = text);
		}
	}
}
