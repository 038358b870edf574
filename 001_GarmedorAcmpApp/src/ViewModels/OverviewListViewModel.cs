/*
 * Base list view model that adds a multi-select mode, bulk deletion and scan-driven navigation to
 * a searchable list. IsMultiSelect is the single switch: turning it on clears SelectedItems, saves
 * the title and subscribes to selection changes and the hardware back button; turning it off
 * restores the title and unsubscribes. While the mode is on, the title shows the selection count,
 * the back button leaves the mode instead of the page, and refreshing is disabled. Deletion
 * confirms with the user, checks the delete right for T, deletes the selected items through a data
 * store and refreshes the list.
 */
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;
using Garmedor.Acmp.App.Libs.Models.Search;
using Garmedor.Acmp.App.ViewModels.Interfaces;

namespace Garmedor.Acmp.App.ViewModels
{
    public abstract class OverviewListViewModel<TInfo, T, TSearchCriteria> : BaseListDataViewModel<TInfo, T, TSearchCriteria>, IMultiSelect
        where TInfo : AcmpData
        where T : AcmpData
        where TSearchCriteria : SearchCriteria
    {
        private readonly IHardwareNavigation hardwareNavigation;
        private readonly IRightGuard rightGuard;

        private bool isMultiSelect;

        /// <summary>
        /// Title from before multi-select was entered, restored when it ends.
        /// </summary>
        private string oldTitle = string.Empty;
        /// <summary>
        /// Multi-select is allowed by default; subclasses or bindings can turn it off.
        /// </summary>
        private bool allowMultiSelect = true;

        protected OverviewListViewModel(INavigationService navigationService,
            IHardwareNavigation hardwareNavigation, BaseListDataViewModelOptions<TInfo, T, TSearchCriteria> options) : base(navigationService, options)
        {
            this.hardwareNavigation = hardwareNavigation;

            SelectedItems = new System.Collections.ObjectModel.ObservableCollection<object>();

            AddItemCommand = new DelegateCommand(async () => await ExecuteAddItemCommand(),
                CanExecuteAddItemCommand);

            DeleteCommand = new DelegateCommand(async () => await ExecuteDeleteCommand(),
                CanExecuteDeleteCommand);

            // Enabled only while AllowMultiSelect is true; the AllowMultiSelect setter raises
            // CanExecuteChanged to keep this current.
            InitiateSelectCommand = new DelegateCommand(() =>
            {
                IsMultiSelect = true;
            }, () => AllowMultiSelect);

            CancelSelectCommand = new DelegateCommand(() =>
            {
                IsMultiSelect = false;
            });

            SelectAllCommand = new DelegateCommand(() =>
            {
                ExecuteSelectAllCommand();
            });

            rightGuard = options.RightGuard;

            // The order matters: setting IsMultiSelect first clears SelectedItems and subscribes
            // the change handler, so the pressed item is added afterwards, survives as the first
            // selection and already updates the title. A long press while already in multi-select,
            // or when not allowed, does nothing.
            LongPressCommand = new DelegateCommand<TInfo>(info =>
            {
                if (AllowMultiSelect && !IsMultiSelect)
                {
                    SelectedItem = default;
                    IsMultiSelect = true;

                    if (info != null)
                    {
                        SelectedItems.Add(info);
                        RaisePropertyChanged(nameof(SelectedItems));
                    }
                }
            });
        }

        public DelegateCommand InitiateSelectCommand { get; }

        public DelegateCommand CancelSelectCommand { get; }

        public System.Windows.Input.ICommand SelectAllCommand { get; }

        public System.Collections.ObjectModel.ObservableCollection<object> SelectedItems { get; }

        public DelegateCommand<TInfo> LongPressCommand { get; }

        public DelegateCommand AddItemCommand { get; }
        public DelegateCommand DeleteCommand { get; }

        #region Properties

        public bool AllowMultiSelect
        {
            get => allowMultiSelect;
            set
            {
                // CanExecuteChanged is raised even when the value did not change; turning the
                // option off also ends an active multi-select.
                SetProperty(ref allowMultiSelect, value);

                if (!value)
                {
                    IsMultiSelect = false;
                }

                InitiateSelectCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsMultiSelect
        {
            get => isMultiSelect;
            set
            {
                // OnMultiSelectChanged runs only on a real change, which keeps the event
                // subscriptions balanced: setting true twice does not subscribe twice.
                if (SetProperty(ref isMultiSelect, value))
                {
                    OnMultiSelectChanged(value);
                }
            }
        }

        #endregion Properties

        #region Command logic

        /// <summary>
        /// Adds only items not already selected, each Add firing a change that updates the title;
        /// it does nothing outside multi-select.
        /// </summary>
        protected virtual void ExecuteSelectAllCommand()
        {
            if (IsMultiSelect)
            {
                foreach (var item in Items)
                {
                    if (!SelectedItems.Contains(item))
                    {
                        SelectedItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// On Add the last new item is remembered as the last selection; on Remove, OldItems is
        /// used, so the last removed item is remembered; a Clear carries neither and only updates
        /// the title. For example, selecting A then B leaves B as the last selected item.
        /// </summary>
        private void SelectedItems_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsMultiSelect)
            {
                Title = string.Format(TextResources.SelectedElements, SelectedItems.Count);

                var collection = e.NewItems ?? e.OldItems;

                if (collection != null && collection.Count > 0)
                {
                    var newObject = collection[collection.Count - 1];
                    if (newObject != null)
                    {
                        if (newObject is TInfo info)
                        {
                            RememberLastSelectedData(info);
                            SetLastSelectedItem(info);
                        }
                    }
                }
            }

            // Subclass hook, called on every collection change whether or not multi-select is on.
            OnSelectedItemsChanged();
        }

        public virtual void OnSelectedItemsChanged() { }

        protected virtual void OnMultiSelectChanged(bool newValue)
        {
            if (newValue)
            {
                // Cleared before the handler is subscribed, so the clear itself updates neither
                // the title nor the last selection; SelectedItems is not cleared on exit.
                SelectedItems.Clear();
                oldTitle = Title;
                Title = string.Format(TextResources.SelectedElements, SelectedItems.Count);
                SelectedItems.CollectionChanged += SelectedItems_Changed;
                hardwareNavigation.OnHardwareBackButtonPressed += HardwareNavigation_OnHardwareBackButtonPressed;
            }
            else
            {
                Title = oldTitle;
                SelectedItems.CollectionChanged -= SelectedItems_Changed;
                hardwareNavigation.OnHardwareBackButtonPressed -= HardwareNavigation_OnHardwareBackButtonPressed;
            }
            // CanRefresh depends on IsMultiSelect, so bindings must re-read it on every switch.
            RaisePropertyChanged(nameof(CanRefresh));
        }

        #endregion Command logic

        #region Shortcuts

        private void HardwareNavigation_OnHardwareBackButtonPressed(object sender, HardwareBackButtonPressedArgs e)
        {
            // Marking the event handled consumes the back press, so it only leaves multi-select
            // instead of leaving the page.
            e.Handled = true;

            IsMultiSelect = false;
        }

        #endregion Shortcuts

        #region ViewModelLogic

        protected virtual bool CanExecuteDeleteCommand()
        {
            return true;
        }

        protected virtual bool CanExecuteAddItemCommand()
        {
            return true;
        }

        protected virtual Task OnAddItem() => Task.CompletedTask;

        /// <summary>
        /// Confirming with "No" does nothing. After "Yes" the list is refreshed even if the page
        /// was busy and nothing was deleted, or if the store reported an error; a missing delete
        /// right shows a dialog and returns before the refresh.
        /// </summary>
        public virtual async Task ExecuteDeleteCommand()
        {
            using (Logger.TrackMethod())
            {
                var result = await UserDialogs.ConfirmAsync(
                    string.Format(TextResources.ConfirmationNeeded_DeleteItems, SelectedItems.Count),
                    TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No);

                if (result)
                {
                    if (ActivityState.IsIdle)
                    {
                        using (ActivityState.BusyBlock())
                        {
                            if (!rightGuard.Check(RightIds.DeleteRights[typeof(T)]))
                            {
                                ShowDialog(TextResources.NoRight);
                                return;
                            }

                            var itemsToDelete = SelectedItems.Cast<TInfo>().ToArray();

                            var dataStore = DataStoreProvider.GetDataStore<TInfo, IDeleteableDataStore<TInfo>>();

                            var errorDeleted = await dataStore.DeleteItems(itemsToDelete);

                            // ErrorElementNotFound, and errors that are not AcmpResultCode values,
                            // fall through to OnItemsDeleted, so items already gone still count as
                            // deleted.
                            if (errorDeleted.IsError && errorDeleted is AcmpResultCode && errorDeleted != AcmpResultCode.ErrorElementNotFound)
                            {
                                ShowDialog(errorDeleted.ToLocalizedString(), TextResources.Error, TextResources.OK);
                            }
                            else
                            {
                                await OnItemsDeleted(itemsToDelete);
                            }
                        }
                    }

                    await ExecuteRefreshCommand();
                }
            }
        }

        /// <summary>
        /// By default only leaves multi-select once deletion is done.
        /// </summary>
        protected virtual async Task OnItemsDeleted(System.Collections.Generic.IEnumerable<TInfo> items)
        {
            IsMultiSelect = false;

            await Task.CompletedTask;
        }

        protected virtual async Task ExecuteAddItemCommand()
        {
            using (Logger.TrackMethod())
            {
                await OnAddItem();
            }
        }

        #endregion ViewModelLogic

        /// <summary>
        /// When the scanned text names a path and the current page's navigation path does not
        /// already end with "/" plus that path, the app navigates there and hands the parsed result
        /// over as "ExecuteSearch"; otherwise the base handling runs. Failed scans are ignored.
        /// </summary>
        protected override async Task OnScanFinished(IBarcodeScanResult result)
        {
            if (result.Success)
            {
                var scanResult = result.ParseText(out string path);

                if (!string.IsNullOrEmpty(path) && !NavigationService.GetNavigationUriPath().EndsWith("/" + path))
                {
                    await NavigationService.NavigateAsync(path, ("ExecuteSearch", scanResult));

                    return;
                }

                await base.OnScanFinished(result);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            // Leaving the page ends multi-select, which also drops its back-button and collection
            // subscriptions.
            IsMultiSelect = false;
        }

        public override bool CanRefresh => base.CanRefresh && !IsMultiSelect;
    }
}
