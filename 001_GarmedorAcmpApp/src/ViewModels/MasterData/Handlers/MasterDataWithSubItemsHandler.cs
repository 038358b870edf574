using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Resources;
using Garmedor.Logging;
using JetBrains.Annotations;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Handlers
{
    /// <summary>
    /// Handler for the master data view models with sub items.
    /// </summary>
    public class MasterDataWithSubItemsHandler<TInfo,T> : BaseMasterDataHandler where TInfo : AcmpData, new() where T : TInfo
    {
        [NotNull] private readonly Func<T> item;
        [NotNull] private readonly IDataStoreProvider dataStoreProvider;
        [NotNull] private readonly IDialogService dialogService;

        private ObservableCollection<TInfo> subItems = new ObservableCollection<TInfo>();
        private TInfo selectedItem;
        private bool subItemsLoaded;
        private SortMethod<TInfo> selectedSortMethod;
        private bool sortInverted;

        [NotNull]
        protected ISortManager<TInfo> SortManager { get; }

        /// <summary>
        /// Methods for sorting the items
        /// </summary>
        public virtual List<SortMethod<TInfo>> SortMethods => SortManager.Methods.ToList();

        protected ISortMethodService SortMethodService { get; }

        /// <summary>
        /// String to show the currently used sorting.
        /// </summary>
        public string CurrentSortString => string.Format(TextResources.SortedIndicator, SelectedSortMethod?.Name, SortInverted ? TextResources.Descending : TextResources.Ascending);

        /// <summary>
        /// Currently selected sort method;
        /// </summary>
        public SortMethod<TInfo> SelectedSortMethod
        {
            get => selectedSortMethod;
            set
            {
                // Skipping equal values avoids a needless reorder and property change when the
                // same method is set again.
                if (selectedSortMethod == value) return;

                selectedSortMethod = value;
                RaisePropertyChanged(nameof(SelectedSortMethod));
                // Every change re-sorts the current list in place, so SubItems stays in the chosen
                // order without a reload.
                Reorder();
            }
        }

        /// <summary>
        /// Flag indicating weather the sort is inverted.
        /// </summary>
        public bool SortInverted
        {
            get => sortInverted;
            set
            {

                // Same guard as for the sort method; setting an unchanged flag must not trigger a
                // reorder.
                if (sortInverted == value) return;

                sortInverted = value;
                RaisePropertyChanged(nameof(SortInverted));
                Reorder();
            }
        }

        /// <summary>
        /// Command to change sorting.
        /// </summary>
        public ICommand SortChangeCommand { get; }

        /// <summary>
        /// Command to initialize the sub items.
        /// </summary>
        public ICommand InitializeSubItemsCommand { get; set; }

        /// <summary>
        /// Command to load the sub items.
        /// </summary>
        public ICommand LoadSubItemsCommand { get; set; }

        /// <summary>
        /// Tap command for sub items.
        /// </summary>
        public ICommand SubItemTappedCommand { get; set; }

        /// <summary>
        /// Observable collection containing all the sub items.
        /// </summary>
        public ObservableCollection<TInfo> SubItems
        {
            get => subItems;
            set
            {
                // Null is ignored so bindings always see a collection.
                if (value == null) return;

                subItems = value;
                RaisePropertyChanged(nameof(SubItems));
            }
        }

        /// <summary>
        /// Currently selected items.
        /// </summary>
        public TInfo SelectedItem
        {
            get => selectedItem;
            set
            {
                // Selection is forwarded as a tap and then cleared, so the list never keeps a
                // highlighted row and the same entry can be tapped again.
                SetProperty(ref selectedItem, value);
                
                if (value == null) return;

                SubItemTappedCommand.Execute(value);
                SelectedItem = null;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="MasterDataWithSubItemsHandler{TInfo,T}"/>.
        /// </summary>
        /// <param name="item"> The current master data item. </param>
        /// <param name="activityState"> Service showing the waiting animation. </param>
        /// <param name="logger"></param>
        /// <param name="dialogService"> Service for showing customer dialogs. </param>
        /// <param name="dataStoreProvider"> Service for providing communication with the server.</param>
        /// <param name="device"> Service providing access to device specific actions.</param>
        /// <param name="prismDialogService"> Socket for calling dialogs.</param>
        /// <param name="sortManager"> Service for managing sorting.</param>
        /// <param name="onTap"> Action to call when a sub item got tapped. </param>
        public MasterDataWithSubItemsHandler(
            [NotNull] Func<T> item,
            IActivityState activityState,
            [NotNull] ILogger logger,
            [NotNull] IUserDialogs dialogService,
            [NotNull] IDataStoreProvider dataStoreProvider,
            IDevice device,
            [NotNull] IDialogService prismDialogService,
            [NotNull] ISortManager<TInfo> sortManager,
            [NotNull] ISortMethodService sortMethodService,
            [NotNull] Action<TInfo> onTap) : base(logger, dialogService, activityState, device)
        {
            this.item = item;

            InitializeSubItemsCommand = new DelegateCommand(async () => await ExecuteInitializeSubItemsCommand());
            LoadSubItemsCommand = new DelegateCommand(async () => await ExecuteLoadSubItemsCommand());
            SubItemTappedCommand = new DelegateCommand<TInfo>(itemTapped => onTap(itemTapped));

            this.dataStoreProvider = dataStoreProvider;

            this.dialogService = prismDialogService;
            SortChangeCommand = new DelegateCommand(async () => await ExecuteSortChangeCommand());

            SortManager = sortManager;
            SortMethodService = sortMethodService;
            // Runs in the constructor, so the saved sort is in place before the first load;
            // SortManager and SortMethodService must be assigned above it.
            LoadSavedSortMethod();
        }

        /// <summary>
        /// Order function to order the items.
        /// </summary>
        /// <param name="items"> The items to order. </param>
        /// <returns> Returns the ordered items. </returns>
        protected virtual IEnumerable<TInfo> Order(IEnumerable<TInfo> items)
        {
            // Falls back to name order when no sort method is selected, e.g. when the manager has
            // no methods.
            return selectedSortMethod?.Sort(items, SortInverted) ??
                   items.OrderBy(x => x.Name);
        }

        /// <summary>
        /// Load all sub items of the selected master data.
        /// </summary>
        private async Task ExecuteLoadSubItemsCommand()
        {
            using (Logger.TrackMethod())
            {
                // A load already in progress causes this request to be dropped rather than queued.
                if (ActivityState.IsBusy)
                {
                    return;
                }

                using (ActivityState.BusyBlock())
                {
                    try
                    {
                        var (errorCode, infos) = await dataStoreProvider.GetDataStore<TInfo, IItemsDataStore<TInfo>>().GetItems();
                        if (errorCode.IsSuccessful)
                        {
                            // Only entries whose ParentId equals the current item's Id are kept;
                            // entries without a parent are excluded.
                            SubItems = new ObservableCollection<TInfo>(Order(infos.Where(info => info.ParentId != null && info.ParentId == item().Id)));

                            // Workaround, to fix a bug in xamarin.forms ListView control on Android.
                            var last = SubItems.LastOrDefault();
                            if (last != null)
                            {
                                // Adding and removing the last entry forces the list to refresh;
                                // the collection ends unchanged.
                                SubItems.Add(last);
                                SubItems.Remove(last);
                            }
                        }
                        else
                        {

                            // Server-side failures show the localized error code; exceptions below
                            // show a generic loading message instead.
                            ShowDialog(errorCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogException(e);
                        ShowDialog(TextResources.Error_DuringLoading_SubordinatedItems, TextResources.Error, TextResources.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the sorting method saved in the database.
        /// </summary>
        public virtual void LoadSavedSortMethod()
        {
            var sortMethod = SortMethodService.GetSortMethod(typeof(TInfo).FullName);

            // The saved value is an index into SortMethods; if the list shrank and the index is
            // out of range, the first method is used instead.
            if (sortMethod != null && sortMethod.SortMethodId >= 0 && SortMethods.Count > sortMethod.SortMethodId)
            {
                // Setting the method before the flag means two reorders; the second uses the
                // restored direction.
                SelectedSortMethod = SortMethods[sortMethod.SortMethodId];
                SortInverted = sortMethod.IsInverted;
            }
            else
            {
                SelectedSortMethod = SortManager.Methods.FirstOrDefault();
            }
        }

        /// <summary>
        /// Re-orders the items if the sorting changed.
        /// </summary>
        private void Reorder()
        {
            // The list is copied before clearing, since Order may be lazy and would otherwise read
            // the emptied collection.
            var items = Order(SubItems.ToList());

            // Cleared and refilled instead of replaced, so bound views keep the same collection
            // instance.
            SubItems.Clear();
            
            foreach (var item in items)
            {
                SubItems.Add(item);
            }

            OnSelectedSortMethodChanged();
        }

        /// <summary>
        /// Command to change sorting.
        /// </summary>
        private async Task ExecuteSortChangeCommand()
        {
            // Übergebe die aktuelle Sortierung und die Sortierungsart an den Dialog, um das aktuelle Element noch markieren zu können.
            var parameters = new DialogParameters
            {
                {
                    "SingleselectDialog",
                    new SingleselectDialogOptions
                    {
                        Title = TextResources.Sorting,
                        Items = SortMethods.Select(x => x.Name).ToArray(),
                        SelectedItem = SelectedSortMethod?.Name,
                        IsInverted = SortInverted
                    }
                }
            };

            IDialogResult result = await dialogService.ShowDialogAsync("Singleselect", parameters);

            // A missing "SelectedItem" means the dialog was dismissed, and the current sort is
            // kept unsaved.
            if (result.Parameters.ContainsKey("SelectedItem"))
            {
                SortInverted = bool.Parse(result.Parameters["Invert"].ToString());
                // The dialog returns a name, so methods are matched by name; an unknown name
                // yields null and name ordering.
                SelectedSortMethod = SortMethods.FirstOrDefault(x => x.Name == result.Parameters["SelectedItem"].ToString());

                SaveSortMethod();
            }
        }

        /// <summary>
        /// Saves the selected sort method.
        /// </summary>
        public virtual void SaveSortMethod()
        {
            var sortInfo = new SelectedSortInfo
            {
                IsInverted = sortInverted,
                SortMethodId = SortMethods.IndexOf(SelectedSortMethod),
                SortMethodTypeName = typeof(TInfo).FullName
            };

            SortMethodService.SaveSortMethod(sortInfo);
        }

        /// <summary>
        /// Function called after a different sort method was selected.
        /// </summary>
        /// <returns></returns>
        protected virtual Task OnSelectedSortMethodChanged()
        {
            RaisePropertyChanged(nameof(CurrentSortString));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Initializes the sub items.
        /// </summary>
        private async Task ExecuteInitializeSubItemsCommand()
        {
            // Only the first call loads; later refreshes must use LoadSubItemsCommand.
            if (subItemsLoaded) return;

            await ExecuteLoadSubItemsCommand();
            // Set even when loading failed or was skipped while busy, so initialization is not
            // retried.
            subItemsLoaded = true;
        }
    }
}
