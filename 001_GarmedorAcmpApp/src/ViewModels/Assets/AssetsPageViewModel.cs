/*
 * Shows the searchable asset list, with the base class running searches from criteria built out of
 * the typed text. Beyond that it adds multi-edit, lend and return commands over the current
 * selection, plus navigation for tapping and adding. Whether these commands can run depends on
 * idle state and selection count and is re-evaluated when the selection changes. When executed,
 * each checks the server's command versions and the user's rights before it navigates. Asset
 * changed and deleted events trigger Refresh, so the list follows edits made on other pages.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Events;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using RightIds = Garmedor.Acmp.Data.Constants.RightIds;

namespace Garmedor.Acmp.App.ViewModels.Assets
{
	public class AssetsPageViewModel : OverviewListViewModel<AssetInfo, Asset, AssetSearchCriteria>
	{
		private readonly IRightGuard rightGuard;
		private readonly IToastService toastService;
		private readonly IAssetCustomFieldService assetCustomFieldService;

		public DelegateCommand MultiEditCommand { get; }
		public DelegateCommand LendAssetsCommand { get; }
		public DelegateCommand ReturnAssetsCommand { get; }

		public AssetsPageViewModel(
			INavigationService navigationService,
			IHardwareNavigation hardwareNavigation,
			BaseListDataViewModelOptions<AssetInfo, Asset, AssetSearchCriteria> options,
			IAssetCustomFieldService assetCustomFieldService,
			IRightGuard rightGuard,
			IEventAggregator eventAggregator)
			: base(navigationService, hardwareNavigation, options)
		{
			this.rightGuard = rightGuard;
			toastService = options.ToastService;
			this.assetCustomFieldService = assetCustomFieldService;

			MultiEditCommand = new DelegateCommand(async () => await ExecuteMultiEditCommand(), CanExecuteMultiEditCommand)
				.ObservesProperty(() => ActivityState.IsIdle);

			LendAssetsCommand = new DelegateCommand(async () => await ExecuteLendAssetsCommand(), CanExecuteLendOrReturnCommand)
				.ObservesProperty(() => ActivityState.IsIdle);
			ReturnAssetsCommand = new DelegateCommand(async () => await ExecuteReturnAssetsCommand(), CanExecuteLendOrReturnCommand)
				.ObservesProperty(() => ActivityState.IsIdle);

			eventAggregator.GetEvent<AssetChangedEvent>().Subscribe(async _ => await Refresh());
			eventAggregator.GetEvent<AssetDeletedEvent>().Subscribe(async _ => await Refresh());
		}

		/// <summary>
		/// Adding and deleting are offered only when the server reports the matching commands at
		/// version 1.
		/// </summary>
		protected override bool CanExecuteAddItemCommand()
			=> CommandVersionService.ContainsCommands((AcmpCommands.SaveAssets, 1));

		protected override bool CanExecuteDeleteCommand()
			=> CommandVersionService.ContainsCommands((AcmpCommands.DeleteAssets, 1));

		/// <summary>
		/// Needs the save command, an idle state and at least two selected items; with a single
		/// selection multi-edit stays disabled.
		/// </summary>
		protected bool CanExecuteMultiEditCommand()
			=> CanExecuteAddItemCommand() && ActivityState.IsIdle && SelectedItems.Count >= 2;

		/// <summary>
		/// Needs only an idle state and one selected item; the server command versions are checked
		/// when the command runs.
		/// </summary>
		protected bool CanExecuteLendOrReturnCommand()
			=> ActivityState.IsIdle && SelectedItems is { Count: >= 1 };

		private bool CanExecuteLendAsset()
			=> CommandVersionService.ContainsCommands((AcmpCommands.LendAssetsCommand, 1));

		private bool CanExecuteReturnAsset()
			=> CommandVersionService.ContainsCommands((AcmpCommands.ReturnAssetsCommand, 1));

		/// <summary>
		/// Selection changes aren't covered by ObservesProperty, so the three commands are
		/// re-queried here; the null-conditional calls skip any command not yet assigned.
		/// </summary>
		public override void OnSelectedItemsChanged()
		{
			base.OnSelectedItemsChanged();

			MultiEditCommand?.RaiseCanExecuteChanged();
			LendAssetsCommand?.RaiseCanExecuteChanged();
			ReturnAssetsCommand?.RaiseCanExecuteChanged();
		}

		private async Task ExecuteMultiEditCommand()
		{
			using (Logger.TrackMethod())
			{
				// A second tap while busy returns at once; BusyBlock keeps the state busy until
				// navigation ends.
				if (ActivityState.IsBusy)
					return;

				using (ActivityState.BusyBlock())
				{
					if (!rightGuard.Check(RightIds.EditRights[typeof(Asset)]))
					{
						ShowDialog(TextResources.NoRight);
						return;
					}

					// Multi-edit is refused until the custom field definitions have been loaded.
					if (!assetCustomFieldService.Loaded)
					{
						ShowDialog(TextResources.CantEditAssetWithNotLoadedCustomFields, TextResources.Error);
						return;
					}

					await NavigateAsync("MultiEditAsset", ("Ids", SelectedItems.Select(i => ((AssetInfo)i).Id)));
				}
			}
		}

		private async Task ExecuteLendAssetsCommand()
		{
			// Lending needs LendAssetsCommand at version 1 and GetAssetCollection at version 2.
			if (!CommandVersionService.ContainsCommands((AcmpCommands.LendAssetsCommand, 1), (AcmpCommands.GetAssetCollection, 2)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}
			if (!rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset))
			{
				ShowDialog(TextResources.NoRight);
				return;
			}
			// The lent-state check runs only for a single selection; with two items of which one
			// is lent, no dialog appears and both go to LendAsset.
			if (SelectedItems.Count == 1)
			{
				if (!SelectedItems.All(i => ((AssetInfo)i).IsLent == false))
				{
					ShowDialog(TextResources.Error_AlreadyLentAsset_Msg, TextResources.Error_AlreadyLentAsset);
					return;
				}
			}
			var assets = SelectedItems.Select(i => (AssetInfo)i);
			await NavigateAsync("LendAsset", ("Items", assets.ToList()));
		}

		private async Task ExecuteReturnAssetsCommand()
		{
			// Returning needs ReturnAssetsCommand at version 1 and GetAssetCollection at version
			// 2.
			if (!CommandVersionService.ContainsCommands((AcmpCommands.ReturnAssetsCommand, 1), (AcmpCommands.GetAssetCollection, 2)))
			{
				ShowDialog(TextResources.MissingCommand);
				return;
			}
			if (!rightGuard.Check(RightIds.Miscellaneous.LendReturnAsset))
			{
				ShowDialog(TextResources.NoRight);
				return;
			}
			// As with lending, only a single selection is checked, here for being lent already.
			if (SelectedItems.Count == 1)
			{
				if (!SelectedItems.All(i => ((AssetInfo)i).IsLent == true))
				{
					ShowDialog(TextResources.Error_NotLentAssets_Msg, TextResources.Error_NotLentAsset);
					return;
				}
			}
			var assets = SelectedItems.Select(i => (AssetInfo)i);
			await NavigateAsync("ReturnAsset", ("Items", assets.ToList()));
		}

		protected override async Task OnItemTapped(AssetInfo item)
		{
			using (Logger.TrackMethod())
			{
				Logger.LogObject(item, "Tapped Item");
				await NavigateAsync("AssetDetails", ("Id", item.Id));

				// The base handler runs after the details page has been opened.
				await base.OnItemTapped(item);
			}
		}

		protected override async Task OnAddItem()
		{
			using (Logger.TrackMethod())
			{
				if (!rightGuard.Check(RightIds.AddRights[typeof(Asset)]))
				{
					ShowDialog(TextResources.NoRight);
					return;
				}

				await NavigateAsync("NewAsset");

				await base.OnAddItem();
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Coming back with an "Added" id opens AssetDetails for that id without awaiting the
			// navigation.
			if (parameters.ContainsKey("Added"))
			{
				parameters.TryGetValue("Added", out Guid id);
				NavigationService.NavigateAsync("AssetDetails", new NavigationParameters { { "Id", id } });
			}

			// Title is set again every time the page is shown.
			Title = TextResources.Assets;
		}

		protected override AssetSearchCriteria CreateCriteria(string searchText)
			=> new AssetSearchCriteria { FilterText = searchText };

		/// <summary>
		/// Searches run only with non-empty filter text; null criteria count as empty.
		/// </summary>
		protected override bool ShouldSearch(AssetSearchCriteria? criteria)
			=> !string.IsNullOrEmpty(criteria?.FilterText);

		protected override bool IsSearchCriteriaEmpty(AssetSearchCriteria criteria)
			=> string.IsNullOrEmpty(criteria.FilterText);
	}
}
