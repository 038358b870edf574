/*
 * Drives the read-only details page of one department: the base details view model loads the item,
 * and this class adds its assets, its child departments and commands for edit, duplicate, delete
 * and member or contact lists. Edit and duplicate are enabled only when the server reports the
 * needed command versions and the page is idle, and each checks the user's right again before
 * navigating. Two event-aggregator subscriptions keep the page in step with other pages: a deleted
 * event clears the page or refreshes its children, and a changed event reloads it. After its own
 * delete it publishes the deleted id, and the finalizer removes both subscriptions.
 */
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Assets;
using Garmedor.Acmp.App.ViewModels.MasterData.Handlers;
using Acr.UserDialogs;
using Garmedor.Acmp.Data;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Events;
using Prism.Services.Dialogs;
using Xamarin.Essentials;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
	public class DepartmentDetailsPageViewModel : DetailsViewModel<DepartmentInfo, Department>
	{

		/// <summary>
		/// Tokens returned by Subscribe, kept so that the same handlers can be removed after a
		/// delete and in the finalizer.
		/// </summary>
		private readonly IEventAggregator eventAggregator;
		private SubscriptionToken departmentDeletedEventToken;
		private SubscriptionToken departmentChangedEventToken;

		public ICommand EditItemCommand { get; }
		public ICommand DuplicateItemCommand { get; }
		public ICommand ShowMembersCommand { get; }

		public ICommand ShowContactPersonsCommand { get; }

		public bool IsNewMemberlistAvailable { get; private set; }

		public MasterDataWithSubItemsHandler<DepartmentInfo, Department> SubItemsHandler { get; set; }

		public AssetsListViewModelBase AssetsList { get; }

		public DepartmentDetailsPageViewModel(
			INavigationService navigationService,
			HierarchicalMasterDataDetailsViewModelOptions<DepartmentInfo, Department> options,
			AssetsListViewModelFactory assetsListViewModelFactory,
			IDialogService dialogService,
			ISortManager<DepartmentInfo> sortManager,
			ISortMethodService sortMethodService,
			IEventAggregator eventAggregator)
			: base(navigationService, options)
		{
			this.eventAggregator = eventAggregator;
			// ObservesProperty re-queries CanExecute whenever ActivityState.IsIdle changes, so the
			// buttons are disabled while any busy block is open.
			EditItemCommand = new DelegateCommand(async () =>
				await ExecuteEditItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle).ObservesProperty(() => ActivityState.IsIdle);

			DuplicateItemCommand = new DelegateCommand(async () =>
				await ExecuteDuplicateItemCommand(), () => CanExecuteEditItem() && ActivityState.IsIdle).ObservesProperty(() => ActivityState.IsIdle);

			// The criteria factory reads Item.Id when the asset list runs its query, not at
			// construction, so it follows whichever department is loaded at that time.
			AssetsList = assetsListViewModelFactory.Create(() => new AssetSearchCriteria { DepartmentId = Item.Id }, ActivityState);

			SubItemsHandler = new MasterDataWithSubItemsHandler<DepartmentInfo, Department>(
				() => Item,
				ActivityState,
				Logger,
				UserDialogs,
				DataStoreProvider,
				Device,
				dialogService,
				sortManager,
				sortMethodService,
				async (item) => await ExecuteSubItemTappedCommandAsync(item));

			// A deleted event for this department empties the page; any other id reloads the
			// sub-item list, because the deleted department may have been one of the children
			// shown there.
			departmentDeletedEventToken = this.eventAggregator.GetEvent<DepartmentDeletedEvent>().Subscribe((id) =>
			{
				if (Id == id)
				{
					Item = null;
					Id = null;
				}
				else
				{
					SubItemsHandler.LoadSubItemsCommand.Execute(null);
				}
			});

			departmentChangedEventToken = this.eventAggregator.GetEvent<DepartmentChangedEvent>().Subscribe((id) =>
			{
				if (Id == id)
				{
					LoadDetailsCommand.Execute(null);
				}
			});

			ShowMembersCommand = new DelegateCommand(async () =>
			{
				await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "Members"), ("EditMode", false));
			});

			ShowContactPersonsCommand = new DelegateCommand(async () =>
			{
				await NavigateAsync("SelectMembersOrContacts", ("Item", Item), ("ItemKind", "ContactPersons"), ("EditMode", false));
			});

		}

		private bool CanExecuteEditItem()
		{
			return CommandVersionService.ContainsCommands((AcmpCommands.GetDepartment, 1), (AcmpCommands.SaveDepartments, 1));
		}

		protected override bool CanDeleteItemCommand()
		{
			return CommandVersionService.ContainsCommands((AcmpCommands.DeleteDepartments, 1));
		}

		protected override async Task<bool> ShouldDelete()
		{
			// Uses the confirmation text for items with sub-items, filled in with the department
			// name; a No answer returns false.
			return await UserDialogs.ConfirmAsync(string.Format(TextResources.ConfirmationNeeded_DeleteItemWithSubitems, Item.Name), TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No);
		}

		private async Task ExecuteDuplicateItemCommand()
		{
			using (Logger.TrackMethod())
			{
				// Returns at once while another operation holds the busy state, so a double tap
				// cannot start two navigations; the busy block then covers the right check and the
				// navigation.
				if (ActivityState.IsBusy) return;

				using (ActivityState.BusyBlock(nameof(ExecuteDuplicateItemCommand)))
				{
					// Duplicating requires the add right for departments, not the edit right.
					if (!RightGuard.Check(Data.Constants.RightIds.AddRights[typeof(Department)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					await NavigateAsync("DuplicateDeparment", ("Id", Item.Id), ("CreateDuplicate", true));
				}
			}
		}

		private async Task ExecuteEditItemCommand()
		{
			using (Logger.TrackMethod())
			{
				if (ActivityState.IsBusy) return;

				using (ActivityState.BusyBlock(nameof(ExecuteEditItemCommand)))
				{
					if (!RightGuard.Check(Data.Constants.RightIds.EditRights[typeof(Department)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					await NavigateAsync("EditDepartment", ("Id", Item.Id));
				}
			}
		}

		protected async Task ExecuteSubItemTappedCommandAsync(DepartmentInfo item)
		{
			using (Logger.TrackMethod())
			{
				// A null tap is ignored; otherwise the tapped child opens in its own details page.
				if (item != null)
				{
					Logger.LogObject(item, "Tapped Item");
					await NavigateAsync("DepartmentDetails", ("Id", item.Id));
				}
			}
		}

		protected override void AfterDelete()
		{
			base.AfterDelete();
			// Unsubscribing first keeps this page's own deleted handler from reacting to the event
			// it is about to publish.
			eventAggregator.GetEvent<DepartmentDeletedEvent>().Unsubscribe(departmentDeletedEventToken);
			eventAggregator.GetEvent<DepartmentDeletedEvent>().Publish(Id.Value);
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// A scanning result that comes back to this page is passed on to the embedded asset
			// list.
			if (parameters.TryGetValue("ScanningResult", out object result))
			{
				var outParams = new NavigationParameters();
				outParams.Add("ScanningResult", result);
				AssetsList.OnNavigatedTo(parameters);
			}
			// The new member list requires version 2 of GetDepartment.
			IsNewMemberlistAvailable = CommandVersionService.ContainsCommands((AcmpCommands.GetDepartment, 2));
			RaisePropertyChanged(nameof(IsNewMemberlistAvailable));
		}

		protected override Task OnDetailsLoaded()
		{
			Title = Item?.Name;

			return base.OnDetailsLoaded();
		}

		~DepartmentDetailsPageViewModel()
		{
			// Removes both subscriptions held by this instance.
			eventAggregator.GetEvent<DepartmentChangedEvent>().Unsubscribe(departmentChangedEventToken);
			eventAggregator.GetEvent<DepartmentDeletedEvent>().Unsubscribe(departmentDeletedEventToken);
		}
	}
}
