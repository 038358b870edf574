/*
 * Runs a searchable, sortable list page. Searches go through a search handler, and each result set
 * is filtered, ordered by the chosen sort method and placed in a freshly built Items collection.
 * Typing starts a search after a one-second pause. Submitting, navigation parameters and barcode
 * scans search at once, and a refresh repeats the last executed search. Tapping an item stores the
 * criteria, the item's id and its index in volatile storage, so that after the list is rebuilt the
 * same item, or one near its old position, can be scrolled back into view. The sort choice is
 * saved under TInfo's type name and loaded again in the constructor.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.Services.Dialogs;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services.Dialogs;
using Garmedor.Xamarin.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.ViewModels
{
	/// <summary>
	/// Subclasses supply ShouldSearch, IsSearchCriteriaEmpty and CreateCriteria; everything else
	/// can be overridden or is shared.
	/// </summary>
	public abstract class BaseListDataViewModel<TInfo, T, TSearchCriteria> : BaseViewModel
		where TInfo : AcmpData
		where T : AcmpData
		where TSearchCriteria : SearchCriteria
	{
		private readonly IPermissions permissionsService;

		/// <summary>
		/// Holds a tapped item only briefly: the SelectedItem setter resets it to default right
		/// after handling the tap.
		/// </summary>
		private TInfo selectedItem;
		/// <summary>
		/// The item that ScrollToLastItem scrolls to once; ClearAndAddItems sets it and
		/// ScrollToLastItem clears it again.
		/// </summary>
		private TInfo lastSelectedItem;

		/// <summary>
		/// Count of Items after the previous rebuild, used by GetLastSelectedBasedOnIndex to shift
		/// the remembered index.
		/// </summary>
		private int previousAmountItems;

		/// <summary>
		/// Replaced on every keystroke search, so only the newest pending delay survives.
		/// </summary>
		private CancellationTokenSource searchCancellationTokenSource;

		/// <summary>
		/// Built in the constructor from the concrete type's full name, so each subclass gets its
		/// own storage slots.
		/// </summary>
		private string volatileSearchCriteriaKey;
		private string volatileLastSelectedItemIdKey;
		private string volatileLastSelectedItemIndexKey;

		private bool sortInverted;

		private SortMethod<TInfo> selectedSortMethod;
		private readonly IDialogServiceEx dialogService;

		/// <summary>
		/// True while the sort dialog is shown, so OnNavigatedTo returns early instead of searching
		/// or refreshing.
		/// </summary>
		private bool dialogOpen;

		private ScrollToCommand scrollTo;

		public TInfo SelectedItem
		{
			get => selectedItem;
			set
			{
				_ = SetProperty(ref selectedItem, value);

				if (value != null)
				{
					// The command reads SelectedItem when it is executed, so it must run before
					// the reset below. The nested set with default stops at the null check, so a
					// later tap on the same item is seen as a change again.
					RememberLastSelectedData(value);
					ItemTappedCommand.Execute(value);
					SelectedItem = default;
				}
			}
		}

		public ScrollToCommand ScrollTo
		{
			get => scrollTo;
			set => SetProperty(ref scrollTo, value);
		}

		public ICommand RefreshCommand { get; }

		public ICommand ItemTappedCommand { get; }

		public ICommand SearchCommand { get; }
		public ICommand SearchSubmittedCommand { get; }
		public ICommand EmptySearchCommand { get; }
		public ICommand ScanCommand { get; }

		public ICommand SortChangeCommand { get; }

		public ObservableCollection<TInfo> Items { get; private set; }

		public bool HasItems => Items.Count != 0;

		protected ISortMethodService SortMethodService { get; }

		protected ISortManager<TInfo> SortManager { get; }

		protected ISearchHandler<TInfo, TSearchCriteria> SearchHandler { get; }

		public TSearchCriteria LastExecutedSearch => SearchHandler?.LastExecutedSearch;

		protected string VolatileBaseKey { get; }

		protected BaseListDataViewModel(INavigationService navigationService, BaseListDataViewModelOptions<TInfo, T, TSearchCriteria> options)
			: base(navigationService, options)
		{
			Items = new ObservableCollection<TInfo>();
			ScanCommand = new DelegateCommand(async () => await ExecuteScanCommand());
			RefreshCommand = new DelegateCommand(async () => await ExecuteRefreshCommand()).ObservesCanExecute(() => CanRefresh);
			// Passes whatever SelectedItem holds at execution time; with nothing selected,
			// ExecuteItemTappedCommand does nothing.
			ItemTappedCommand = new DelegateCommand(async () => await ExecuteItemTappedCommand(SelectedItem)).ObservesCanExecute(() => ActivityState.IsIdle);
			SearchCommand = new DelegateCommand<string>(async searchText =>
			{
				// Skips the search when one has already run, the text is empty and the last
				// criteria were empty too, because the result could not change.
				if (LastExecutedSearch != null && string.IsNullOrEmpty(searchText) && IsSearchCriteriaEmpty(LastExecutedSearch))
				{
					Logger.LogDebug("Skipping empty search.");
					return;
				}

				await ExecuteSearchCommand(searchText);
			});
			SearchSubmittedCommand = new DelegateCommand<string>(async searchText => await ExecuteSearchSubmittedCommand(searchText));
			EmptySearchCommand = new DelegateCommand<string>(async searchText =>
			{
				// Only searches when the text has been cleared while the last search still had
				// criteria, bringing back the unfiltered list.
				if (string.IsNullOrEmpty(searchText) && !IsSearchCriteriaEmpty(LastExecutedSearch))
				{
					await ExecuteSearchCommand(searchText);
				}
			});
			SortChangeCommand = new DelegateCommand(async () => await ExecuteSortChangeCommand());

			SortManager = options.SortManager;
			SortMethodService = options.SortMethodService;
			permissionsService = options.PermissionsService;
			dialogService = options.DialogService;

			VolatileBaseKey = GetType().FullName + "_";
			volatileLastSelectedItemIdKey = VolatileBaseKey + "LastSelectedItemId";
			volatileLastSelectedItemIndexKey = VolatileBaseKey + "LastSelectedItemIndex";
			volatileSearchCriteriaKey = VolatileBaseKey + "SearchCriteria";

			SearchHandler = GetSearchHandler();
			LoadSavedSortMethod();

			// reset last successful search
			if (SearchHandler != null)
			{
				// With no stored criteria, Refresh starts from CreateCriteria(string.Empty), and
				// the empty-search skip in SearchCommand does not apply until a search has run.
				SearchHandler.LastExecutedSearch = default;
			}
		}

		public virtual bool CanRefresh => true;

		public virtual List<SortMethod<TInfo>> SortMethods => SortManager.Methods.ToList();

		public string CurrentSortString => string.Format(TextResources.SortedIndicator, SelectedSortMethod?.Name, SortInverted ? TextResources.Descending : TextResources.Ascending);

		public virtual void LoadSavedSortMethod()
		{
			SelectedSortInfo selectedSortInfo = SortMethodService.GetSortMethod(typeof(TInfo).FullName);
			// The saved id is a position in SortMethods. A negative or out-of-range id, for
			// example 3 when there are three methods, falls back to the first method and leaves
			// SortInverted unchanged.
			if (selectedSortInfo != null && selectedSortInfo.SortMethodId >= 0 && SortMethods.Count > selectedSortInfo.SortMethodId)
			{
				SelectedSortMethod = SortMethods[selectedSortInfo.SortMethodId];
				SortInverted = selectedSortInfo.IsInverted;
			}
			else
			{
				SelectedSortMethod = SortManager.Methods.FirstOrDefault();
			}
		}

		public virtual void SaveSortMethod()
		{
			// IndexOf returns -1 when SelectedSortMethod is not in the list, and
			// LoadSavedSortMethod treats that as "use the first method".
			var selectedSortInfo = new SelectedSortInfo
			{
				IsInverted = sortInverted,
				SortMethodId = SortMethods.IndexOf(SelectedSortMethod),
				SortMethodTypeName = typeof(TInfo).FullName
			};
			SortMethodService.SaveSortMethod(selectedSortInfo);
		}

		protected virtual IEnumerable<TInfo> Filter(IEnumerable<TInfo> items) => items;

		protected virtual IEnumerable<TInfo> Order(IEnumerable<TInfo> items) =>
			selectedSortMethod?.Sort(items, SortInverted) ?? items.OrderBy(x => x.Name);

		private async Task ExecuteScanCommand()
		{
			// The status is checked again after the request, and the scanner only opens when it
			// reads Granted.
			_ = await permissionsService.RequestPermissionAsync<CameraPermission>();

			if (await permissionsService.CheckPermissionStatusAsync<CameraPermission>() == PermissionStatus.Granted)
			{
				await NavigateAsync("Scanner");
			}
		}

		protected virtual Task OnItemTapped(TInfo item) => Task.CompletedTask;

		private async Task ExecuteSortChangeCommand()
		{
			var selectedItem = SelectedSortMethod?.Name;
			dialogOpen = true;
			var p = new DialogParameters();
			p.Add("SingleselectDialog", new SingleselectDialogOptions
			{
				Title = TextResources.Sorting,
				Items = SortMethods.Select(x => x.Name).ToArray(),
				SelectedItem = selectedItem,
				IsInverted = SortInverted,
			});
			var result = await dialogService.ShowDialogAsync("Singleselect", p);
			dialogOpen = false;

			// A result without "SelectedItem" counts as cancelled and changes nothing. Otherwise
			// each of the two setters reorders the list if its value changed, and the name match
			// takes the first method with that name.
			if (result.Parameters.ContainsKey("SelectedItem"))
			{
				SortInverted = bool.Parse(result.Parameters["Invert"].ToString());
				SelectedSortMethod = SortMethods.FirstOrDefault(x => x.Name == result.Parameters["SelectedItem"].ToString());

				SaveSortMethod();
			}
		}

		protected virtual Task OnSelectedSortMethodChanged()
		{
			RaisePropertyChanged(nameof(CurrentSortString));
			return Task.CompletedTask;
		}

		public SortMethod<TInfo> SelectedSortMethod
		{
			get => selectedSortMethod;
			set
			{
				if (selectedSortMethod != value)
				{
					selectedSortMethod = value;
					RaisePropertyChanged();
					// Any real change rebuilds the list; assigning the current value does nothing.
					Reorder();
				}
			}
		}

		public bool SortInverted
		{
			get => sortInverted;
			set
			{
				if (sortInverted != value)
				{
					sortInverted = value;
					RaisePropertyChanged();
					Reorder();
				}
			}
		}

		protected void RememberLastSelectedData(TInfo value)
		{
			// All three values are read back by ClearAndAddItems after the next rebuild.
			VolatileAppStorage.Set(volatileSearchCriteriaKey, LastExecutedSearch);
			VolatileAppStorage.Set(volatileLastSelectedItemIdKey, value.Id);
			VolatileAppStorage.Set(volatileLastSelectedItemIndexKey, Items.IndexOf(value));
		}

		protected void ClearLastSelectedData()
		{
			VolatileAppStorage.Remove(volatileSearchCriteriaKey);
			VolatileAppStorage.Remove(volatileLastSelectedItemIdKey);
			VolatileAppStorage.Remove(volatileLastSelectedItemIndexKey);
		}

		private void Reorder()
		{
			// Copies the list first, because ClearAndAddItems clears the current collection before
			// building the new one.
			var currentItems = Items.ToList();
			ClearAndAddItems(currentItems);

			_ = OnSelectedSortMethodChanged();
		}

		private async Task ExecuteItemTappedCommand(TInfo item)
		{
			// Taps while a search holds the busy state are ignored.
			if (ActivityState.IsIdle)
			{
				using (_ = Logger.TrackMethod())
				{
					if (item != null)
					{
						SelectedItem = default;
						await OnItemTapped(item);
					}
				}
			}
		}

		protected async Task ExecuteRefreshCommand()
		{
			using (_ = Logger.TrackMethod())
			{
				await Refresh();
			}
		}

		/// <summary>
		/// isRefreshing keeps a single-result list from opening that item again.
		/// </summary>
		protected async Task Refresh() => await Search(LastExecutedSearch ?? CreateCriteria(string.Empty), isRefreshing: true);

		private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => RaisePropertyChanged("Items");

		protected virtual async Task Search(TSearchCriteria criteria, bool preventNavigation = false, bool isRefreshing = false)
		{
			// A search that starts while another is busy is dropped, not queued.
			if (ActivityState.IsBusy)
			{
				return;
			}

			using (ActivityState.BusyBlock())
			{
				// When ShouldSearch returns false the list stays as it is, but the single-result
				// and scroll step after the block still runs.
				if (ShouldSearch(criteria))
				{
					var (error, items) = await SearchHandler.Search(criteria);

					if (error?.IsSuccessful == true)
					{
						// On failure Items is left unchanged and HandleSearchErrorCode shows the
						// error dialog.
						ClearAndAddItems(items);
					}
					else
					{
						Logger.LogWarning($"Search wasn't succesfull. Result '{error.ToLocalizedString()}'");

						if (error == null)
						{
							Logger.Log("Search resulted in an unspecified error with given criteria", LogEntryLevel.Warning, LogEntryType.Message, criteria);
						}

						HandleSearchErrorCode(error);
					}

					// The handler tracks the last executed search, so bindings to it are notified
					// after each search.
					RaisePropertyChanged(nameof(LastExecutedSearch));
					await ItemsChanged();
				}
			}

			// Runs after the busy block is disposed, so the tap handler sees the idle state it
			// requires. A single result opens directly unless the caller prevented navigation or
			// only refreshed the list (else coming back to it would open the item again).
			if (Items.Count == 1 && !preventNavigation && !isRefreshing)
			{
				await ExecuteItemTappedCommand(Items[0]);
			}
			else
			{
				ScrollToLastItem();
			}
		}

		protected abstract bool ShouldSearch(TSearchCriteria searchCriteria);

		protected abstract bool IsSearchCriteriaEmpty(TSearchCriteria criteria);

		protected abstract TSearchCriteria CreateCriteria(string searchText);

		protected virtual ISearchHandler<TInfo, TSearchCriteria> GetSearchHandler() => SearchHandlerProvider.GetSearchHandler<TInfo, TSearchCriteria>();

		private void ScrollToLastItem()
		{
			if (lastSelectedItem != null)
			{
				// Matches by Id, because the collection was rebuilt and may hold a different
				// instance of the same item.
				var item = Items.FirstOrDefault(i => i.Id == lastSelectedItem.Id);
				if (item != null)
				{
					ScrollTo?.Execute(item, null, ScrollToPosition.Start, true);
				}
			}
			// The scroll happens only once: both the field and the stored values are cleared
			// afterwards.
			SetLastSelectedItem(null);

			ClearLastSelectedData();
		}

		public virtual void HandleSearchErrorCode(ErrorCode errorCode)
		{
			ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
		}

		public virtual async Task ItemsChanged()
		{
			RaisePropertyChanged("HasItems");

			await Task.CompletedTask;
		}

		protected void ClearAndAddItems(IEnumerable<TInfo> items)
		{
			if (Items != null)
			{
				// The handler is detached before Clear so that clearing does not raise an "Items"
				// notification.
				Items.CollectionChanged -= CollectionChanged;
				Logger.LogInformation($"Clearing previous items for new {items?.Count()} items");
				Items.Clear();
			}

			Items.CollectionChanged -= CollectionChanged;
			Items = new ObservableCollection<TInfo>(Order(Filter(items)));
			Items.CollectionChanged += CollectionChanged;

			Logger.LogInformation($"Created new items list. Old: {previousAmountItems} items, New: {Items.Count} items");

			var lastSelectedItemId = VolatileAppStorage.Get<Guid?>(volatileLastSelectedItemIdKey);
			var criteria = VolatileAppStorage.Get<SearchCriteria>(volatileSearchCriteriaKey);

			bool foundSelectedItemOrObject = false;

			// Stored criteria of null count as equal. Without a stored id, no earlier item is
			// restored at all.
			bool searchCriteriaIsEquialent = lastSelectedItemId.HasValue && (criteria?.Equals(LastExecutedSearch) ?? true);
			if (searchCriteriaIsEquialent && !foundSelectedItemOrObject)
			{
				var itemAtIndex = Items.FirstOrDefault(i => i.Id == lastSelectedItemId);
				if (itemAtIndex != null)
				{
					foundSelectedItemOrObject = true;
					SetLastSelectedItem(itemAtIndex);
				}
			}

			if (!foundSelectedItemOrObject)
			{
				// try last selected item in last view
				if (searchCriteriaIsEquialent)
				{
					// The id is gone, for example because the item is now filtered out, so a
					// neighbour at the shifted index is chosen instead.
					SetLastSelectedItem(GetLastSelectedBasedOnIndex());
				}
				else
				{
					SetLastSelectedItem(null);
				}
			}

			// Updated only after the index lookup, so GetLastSelectedBasedOnIndex compares against
			// the count before this rebuild.
			previousAmountItems = Items.Count;
			RaisePropertyChanged(nameof(Items));

			// Add & Remove Dummy -> force Scroll Listview to scroll to last button open element
			var lastObject = Items.LastOrDefault();
			if (lastObject != null)
			{
				Logger.LogInformation("Add & Removing Dummy Object");
				// Adding and removing the last item raises two CollectionChanged events and leaves
				// the contents unchanged.
				Items.Add(lastObject);
				_ = Items.Remove(lastObject);
			}
		}

		protected void SetLastSelectedItem(TInfo info) => lastSelectedItem = info;

		private TInfo GetLastSelectedBasedOnIndex()
		{
			if (Items.Count == 0)
			{
				return null;
			}

			var indexOfLastSelectedItem = VolatileAppStorage.Get(volatileLastSelectedItemIndexKey, -1);
			if (indexOfLastSelectedItem == -1)
			{
				return null;
			}

			// The size difference is taken as an absolute value, so growing and shrinking both
			// move the index back. Example: stored index 10 with 20 items before; 17 or 23 items
			// now both give 10 - 3 = 7. The result is then clamped to 0 through Count - 1.
			var quantityDeactivatedOrActivatedItems = Items.Count - previousAmountItems;
			quantityDeactivatedOrActivatedItems = quantityDeactivatedOrActivatedItems < 0 ? -quantityDeactivatedOrActivatedItems : quantityDeactivatedOrActivatedItems;
			indexOfLastSelectedItem -= quantityDeactivatedOrActivatedItems;
			if (indexOfLastSelectedItem < 0)
			{
				indexOfLastSelectedItem = 0;
			}
			else if (indexOfLastSelectedItem > Items.Count - 1)
			{
				indexOfLastSelectedItem = Items.Count - 1;
			}
			return Items[indexOfLastSelectedItem];
		}

		private async Task ExecuteSearchCommand(string searchText)
		{
			using (_ = Logger.TrackMethod())
			{
				if (searchCancellationTokenSource == null)
				{
					searchCancellationTokenSource = new CancellationTokenSource();
				}
				else
				{
					// Exchange installs the new source and returns the old one, whose pending
					// delay is then cancelled. Only the last call within 1000 ms goes on to
					// search.
					Interlocked.Exchange(ref searchCancellationTokenSource, new CancellationTokenSource()).Cancel();
				}

				try
				{
					await Task.Delay(1000, searchCancellationTokenSource.Token);
				}
				catch (TaskCanceledException)
				{
					return; //exit if we are delayed by something which cancelled the token
				}

				var criteria = CreateCriteria(searchText);
				// preventNavigation is true, so a typed search never opens a single result by
				// itself.
				await Search(criteria, true);
			}
		}

		private async Task ExecuteSearchSubmittedCommand(string searchText)
		{
			using (_ = Logger.TrackMethod())
			{
				var criteria = CreateCriteria(searchText);
				// Unlike typing, a submitted search that finds exactly one item opens it.
				await Search(criteria);
			}
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			// Returning from the sort dialog must not search or refresh the list.
			if (dialogOpen)
			{
				return;
			}
			if (parameters.TryGetValue("ExecuteSearch", out string value))
			{
				var criteria = CreateCriteria(value);
				await Search(criteria);
			}
			if (parameters.TryGetValue<IBarcodeScanResult>("ScanningResult", out var scanResult))
			{
				if (scanResult.Success)
				{
					await OnScanFinished(scanResult);
				}
			}

			// Always runs after the optional parameter searches. It repeats LastExecutedSearch, so
			// a search that succeeded here is run again without opening a single result.
			await Refresh();

			base.OnNavigatedTo(parameters);
		}

		protected virtual async Task OnScanFinished(IBarcodeScanResult result)
		{
			if (result.Success)
			{
				// search in view if object or different (eg material point instead of door)
				var searchText = result.ParseText(out var objectType);
				// ParseText gives the text and an object type. A search runs only when there is no
				// type or the current navigation path ends with "/" plus that type.
				if (string.IsNullOrEmpty(objectType) || NavigationService.GetNavigationUriPath().EndsWith($"/{objectType}"))
				{
					await Search(CreateCriteria(searchText));
				}
			}
		}
	}
}
