/*
 * Backs the detail page of a single cost center: it loads one item by Id through the base details
 * view model, shows its assets and its child cost centers, and offers edit, duplicate, delete and
 * member or contact-person commands. Edit, duplicate and delete depend on which server command
 * versions CommandVersionService reports, and edit and duplicate also need an idle ActivityState.
 * The page listens for cost center changed and deleted events to reload or clear itself. When it
 * deletes its own item, it unsubscribes before publishing the deleted event.
 */
using Garmedor.Acmp.App;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Garmedor.Acmp.Data;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.ViewModels.MasterData
{
	public class CostCenterDetailsPageViewModel :
	   DetailsViewModel<CostCenterInfo, CostCenter>
	{
		/// <summary>
		/// Receives a delegate for Item rather than a copy, so it always works on the currently
		/// loaded cost center. It is reloaded whenever some other cost center is deleted.
		/// </summary>
		public MasterDataWithSubItemsHandler<CostCenterInfo, CostCenter> SubItemsHandler
		{
			get;
			set;
		}

		/// <summary>
		/// The criteria factory reads Id each time it runs, so the asset search follows whichever
		/// cost center is loaded.
		/// </summary>
		public AssetsListViewModelBase AssetsList { get; }

		private readonly IEventAggregator eventAggregator;
		/// <summary>
		/// Both tokens are kept so that AfterDelete and the finalizer can remove exactly these
		/// subscriptions.
		/// </summary>
		private readonly SubscriptionToken costCenterChangedEventToken;
		private readonly SubscriptionToken costCenterDeletedEventToken;
		private readonly IRightGuard rightGuard;

		public ICommand EditItemCommand { get; }
		public ICommand DuplicateItemCommand { get; }
		public ICommand ShowMembersCommand { get; }
		public ICommand ShowContactPersonsCommand { get; }

		/// <summary>
		/// Fixed tab index, passed to the edit page so it opens on its first tab.
		/// </summary>
		public int SelectedTab => 0;
		/// <summary>
		/// Set in OnNavigatedTo; true only when the server supports GetCostCenter in version 2.
		/// </summary>
		public bool IsNewMemberlistAvailable
		{
			get;
			private set;
		}

		public CostCenterDetailsPageViewModel(
		   INavigationService navigationService,
		   HierarchicalMasterDataDetailsViewModelOptions<CostCenterInfo, CostCenter> options,
		   AssetsListViewModelFactory assetsListViewModelFactory,
		   IDialogService dialogService,
		   ISortManager<CostCenterInfo> sortManager,
		   ISortMethodService sortMethodService,
		   IEventAggregator eventAggregator)
		   : base(navigationService, options)
		{
			this.eventAggregator = eventAggregator;
			rightGuard = options.RightGuard;

			// Edit and duplicate share one guard: GetCostCenter and SaveCostCenters must both be
			// available in version 1, and no activity may be running. ObservesProperty
			// re-evaluates the guard whenever IsIdle changes.
			EditItemCommand = new DelegateCommand(async () => await ExecuteEditItemCommand(),
				() => CanExecuteEditItem() && ActivityState.IsIdle)
				.ObservesProperty(() => ActivityState.IsIdle);

			DuplicateItemCommand = new DelegateCommand(async () => await ExecuteDuplicateItemCommand(),
				() => CanExecuteEditItem() && ActivityState.IsIdle)
				.ObservesProperty(() => ActivityState.IsIdle);

			// If the deleted id is this page's own cost center, Item and Id are cleared and
			// nothing is reloaded. Any other id triggers a reload of the sub-items, because the
			// deleted one may have been a child.
			costCenterDeletedEventToken = eventAggregator.GetEvent<CostCenterDeletedEvent>().Subscribe((id) =>
			{
				if (Id != null && Id == id)
				{
					Item = null;
					Id = null;
					return;
				}
				SubItemsHandler.LoadSubItemsCommand.Execute(null);
			});

			// Only a change to this page's own cost center reloads the details; changes to other
			// ids are ignored here.
			costCenterChangedEventToken = this.eventAggregator.GetEvent<CostCenterChangedEvent>().Subscribe((id) =>
			{
				if (Id != null && Id == id)
				{
					LoadDetailsCommand.Execute(null);
				}
			});

			AssetsList = assetsListViewModelFactory.Create(() => new AssetSearchCriteria
			{
				CostCenterId = Id
			}, ActivityState);

			SubItemsHandler = new MasterDataWithSubItemsHandler<CostCenterInfo, CostCenter>(
				() => Item, ActivityState, Logger, UserDialogs, DataStoreProvider, Device, dialogService, sortManager, sortMethodService,
				async (item) => await ExecuteSubItemTappedCommandAsync(item));

			// Both commands open the same read-only page, and ItemKind chooses the list it shows.
			// With EditMode false, MasterDataContactLinkPageViewModel opens the contact details
			// when a row is tapped.
			ShowMembersCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "Members"), ("EditMode", false)));
			ShowContactPersonsCommand = new DelegateCommand(async () => await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "ContactPersons"), ("EditMode", false)));
		}

		private bool CanExecuteEditItem()
		{
			return CommandVersionService.ContainsCommands(
				(AcmpCommands.GetCostCenter, 1),
				(AcmpCommands.SaveCostCenters, 1));
		}

		/// <summary>
		/// Delete is offered only when the server supports DeleteCostCenters in version 1.
		/// </summary>
		protected override bool CanDeleteItemCommand()
		{
			return CommandVersionService.ContainsCommands(
				(AcmpCommands.DeleteCostCenters, 1));
		}

		protected override async Task<bool> ShouldDelete()
		{
			// The prompt includes Item.Name, so Item must be loaded before delete runs.
			return await UserDialogs.ConfirmAsync(
					string.Format(TextResources.ConfirmationNeeded_DeleteItemWithSubitems, Item.Name),
					TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No, null);
		}

		private async Task ExecuteEditItemCommand()
		{
			using (Logger.TrackMethod())
			{
				// A busy state ends the call at once. BusyBlock then keeps IsIdle false during the
				// rights check and navigation, which also disables the edit and duplicate
				// commands.
				if (ActivityState.IsBusy)
				{
					return;
				}

				using (ActivityState.BusyBlock())
				{
					// The required right is looked up in EditRights under the CostCenter type.
					// Without it, a NoRight dialog is shown and no navigation happens.
					if (!rightGuard.Check(Data.Constants.RightIds.EditRights[typeof(CostCenter)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					await NavigateAsync("EditCostCenter", ("Id", Item.Id), ("SelectedTab", SelectedTab));
				}
			}
		}

		private async Task ExecuteDuplicateItemCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy)
				{
					return;
				}

				using (ActivityState.BusyBlock())
				{
					// Duplicating needs the add right for CostCenter rather than the edit right.
					if (!RightGuard.Check(Data.Constants.RightIds.AddRights[typeof(CostCenter)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					// CreateDuplicate tells the target page to start from a copy of this item.
					await NavigateAsync("DuplicateCostCenter", ("Id", Item.Id), ("CreateDuplicate", true));
				}
			}
		}

		/// <summary>
		/// A null item does nothing; otherwise the tap opens another detail page for the tapped
		/// child.
		/// </summary>
		protected async Task ExecuteSubItemTappedCommandAsync(CostCenterInfo item)
		{
			using (Logger.TrackMethod())
			{
				if (item != null)
				{
					Logger.LogObject(item, "Tapped Item");

					await NavigateAsync("CostCenterDetails", ("Id", item.Id));
				}
			}
		}

		protected override void AfterDelete()
		{
			// The handler is removed before publishing so this page does not react to its own
			// deletion, while list pages and other detail pages still receive it. The Guid cast
			// requires Id to be non-null at this point.
			base.AfterDelete();

			eventAggregator.GetEvent<CostCenterDeletedEvent>().Unsubscribe(costCenterDeletedEventToken);
			eventAggregator.GetEvent<CostCenterDeletedEvent>().Publish((Guid)Id);
		}

		protected override Task OnDetailsLoaded()
		{
			// Title becomes null when no item is loaded.
			Title = Item?.Name;

			return base.OnDetailsLoaded();
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// When a scan result arrives, the full incoming parameters are passed to AssetsList.
			if (parameters.TryGetValue("ScanningResult", out object result))
			{
				new NavigationParameters().Add("ScanningResult", result);
				AssetsList.OnNavigatedTo(parameters);
			}

			IsNewMemberlistAvailable = CommandVersionService.ContainsCommands(
					(AcmpCommands.GetCostCenter, 2));

			RaisePropertyChanged(nameof(IsNewMemberlistAvailable));
		}

		/// <summary>
		/// When the object is collected, both event subscriptions are removed from the aggregator.
		/// </summary>
		~CostCenterDetailsPageViewModel()
		{
			eventAggregator.GetEvent<CostCenterChangedEvent>().Unsubscribe(costCenterChangedEventToken);
			eventAggregator.GetEvent<CostCenterDeletedEvent>().Unsubscribe(costCenterDeletedEventToken);
		}
	}
}
