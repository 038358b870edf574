/*
 * Generic details page logic that loads one item by its Id from the item data store, shows it,
 * records it as last used on the dashboard and offers deletion after a rights check and a
 * confirmation. OnNavigatedTo reads the navigation parameters to decide whether to load, reload or
 * go back, and both load commands run the same private load method. Id, Item and the ActivityState
 * busy flag are shared between these paths: a load started while busy is dropped. Subclasses
 * change behaviour through the virtual hooks for validation, item assignment, post-load work,
 * deletion permission, confirmation and after-delete work.
 */
using System;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Windows.Input;

using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Helper;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Views;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.Data.Constants;

using Prism.Commands;
using Prism.Navigation;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Logging;
using Garmedor.Acmp.App.Extensions;

namespace Garmedor.Acmp.App.ViewModels
{
    /// <summary>
    /// TInfo is the type the data stores are keyed by and the type deleted, while T is the possibly
    /// richer type the item store returns and the page binds to.
    /// </summary>
    public class DetailsViewModel<TInfo, T> : BaseViewModel where T : TInfo where TInfo : AcmpData, new()
    {
        private readonly IDashboardService dashboardService;
        private readonly Xamarin.DeviceServices.IToastService toastService;

        protected const int MaxParentTitleLength = 10;

        
        #region Commands
        public ICommand LoadDetailsCommand { get; }
        public DelegateCommand DeleteItemCommand { get; }
        public ICommand RefreshDetailsCommand { get; }
        #endregion

        private T item;
        public T Item
        {
            get => this.item;
            set
            {
                SetProperty(ref this.item, value, true);
                // The hook runs after the field is stored; raising PropertyChanged with a null
                // name then tells bindings that every property may have changed, so values derived
                // from Item refresh too.
                OnItemChanged();
                RaisePropertyChanged(null);
            }
        }

        protected virtual void OnItemChanged()
        {
            // Intentionally left blank
        }

        /// <summary>
        /// A subclass returning true reloads the item whenever the page is shown again with a known
        /// Id, unless the caller passes PreserveState.
        /// </summary>
        protected virtual bool ShouldRefreshOnNavigatingBack => false;

        private Guid? id;
        public Guid? Id { get => id; set => SetProperty(ref id, value); }

        protected IRightGuard RightGuard { get; }

        public DetailsViewModel(INavigationService navigationService, DetailsViewModelOptions<TInfo, T> options)
            : base(navigationService, options)
        {
            // Load and Refresh both run ExecuteLoadDetailsCommand, so they share its busy check
            // and its dashboard and navigation side effects.
            LoadDetailsCommand = new DelegateCommand(async () => await ExecuteLoadDetailsCommand());
            // Delete is allowed only when the subclass permits it, an item is loaded and nothing
            // is busy; ObservesProperty re-queries CanExecute whenever ActivityState.IsIdle
            // changes.
            DeleteItemCommand = new DelegateCommand(async () => await ExecuteDeleteItemCommand(), () => CanDeleteItemCommand() && Item != null && ActivityState.IsIdle).ObservesProperty(() => ActivityState.IsIdle);
            RefreshDetailsCommand = new DelegateCommand(async () => await ExecuteLoadDetailsCommand());
            
            this.dashboardService = options.DashboardService;
            this.RightGuard = options.RightGuard;
            this.toastService = options.ToastService;
        }

        protected virtual void AfterDelete()
        {
            // Intentionally left blank  
        }

        protected virtual async Task<bool> ShouldDelete()
        {
            // The item name is wrapped in double quotes before it goes into the resource text, so
            // a name Server01 appears as "Server01"; an empty or null name inserts nothing.
            return await UserDialogs.ConfirmAsync(string.Format(TextResources.ConfirmationNeeded_DeleteItem, string.IsNullOrEmpty(Item.Name) ? string.Empty : @"""" + Item.Name + @""""), TextResources.ConfirmationNeeded, TextResources.Yes, TextResources.No);
        }

        protected virtual async Task ExecuteDeleteItemCommand()
        {
            // The whole delete, confirmation dialog included, runs inside a busy block, so the
            // delete command stays disabled until it finishes.
            using (Logger.TrackMethod())
            using (ActivityState.BusyBlock(nameof(ExecuteDeleteItemCommand)))
            {
                // The required right is looked up by the generic type T, so each details type
                // needs its own entry in DeleteRights.
                if (!RightGuard.Check(RightIds.DeleteRights[typeof(T)]))
                {
                    ShowDialog(TextResources.NoRight);
                    return;
                }

                if (await ShouldDelete())
                {
                    // The item is deleted as a one-element batch through the store registered for
                    // TInfo.
                    var resultCode = await DataStoreProvider.GetDataStore<TInfo, IDeleteableDataStore<TInfo>>(DataStoreVersion).DeleteItems(new[] { (TInfo)(object)Item });
                    if (resultCode.IsSuccessful)
                    {
                        AfterDelete();
                        // Going back with DeletedItem makes a previous details page that receives
                        // this parameter reload itself in its OnNavigatedTo.
                        await NavigationService.GoBackAsync((NavigationConsts.Parameters.DeletedItem, ErrorCode.Ok));
                    }
                    else
                    {
                        ShowDialog(resultCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                    }
                }
            }
        }
        protected virtual bool CanDeleteItemCommand()
        {
            return true;
        }


        private async Task OnFailedConnection()
        {
            await NavigationService.GoBackAsync();
        }

        protected virtual async Task OnDetailsLoaded()
        {
            await Task.CompletedTask;
        }

        protected virtual void AddToDashboard()
        {
            // The dashboard receives the item as its base type, and any asset count on it is
            // cleared before it is added.
            var tmp = ReflectionHelper.ConvertSubclassToBaseclass<T, TInfo>(Item);

            if (tmp is IDataWithAssets istWithAssets)
                istWithAssets.AssetCount = null;

            this.dashboardService.AddLastUsedItem(tmp);
        }

        protected virtual bool IsValidItem(T item)
        {
            return true;
        }

        private async Task ExecuteLoadDetailsCommand()
        {
            using (Logger.TrackMethod())
            {
                // Checked before the busy block is opened, so a second Load or Refresh issued
                // during a load returns without doing anything.
                if (ActivityState.IsBusy)
                    return;

                // Set only when a valid item was stored; OnDetailsLoaded then runs after the busy
                // block has closed, so the activity state is idle again at that point.
                var loadedSuccessfully = false;
                using (ActivityState.BusyBlock(nameof(ExecuteLoadDetailsCommand)))
                {
                    // With no Id nothing is fetched and OnDetailsLoaded is not called.
                    if (Id.HasValue)
                    {
                        var (resultCode, item) = await DataStoreProvider.GetDataStore<TInfo, IItemDataStore<T>>(DataStoreVersion).GetItem(Id.Value);
                        if (resultCode.IsSuccessful)
                        {
                            if (IsValidItem(item))
                            {
                                await SetItem(item);
                                Title = Item?.Name;
                                AddToDashboard();
                                loadedSuccessfully = true;
                            }
                            else
                            {
                                // An item rejected by IsValidItem is taken off the dashboard and
                                // the page is left with no dialog.
                                Logger.LogWarning("Item was invalid. Navigating back ...");
                                this.dashboardService.RemoveItem(Id.Value, typeof(TInfo));
                                await NavigationService.GoBackAsync();
                            }
                        }
                        else
                        {
                            // For a missing element the stale dashboard entry is removed and
                            // GoBack=true is passed, so a previous details page receiving it goes
                            // back one more step in its own OnNavigatedTo.
                            if (resultCode is AcmpResultCode acmpResultCode && resultCode == AcmpResultCode.ErrorElementNotFound)
                            {
                                this.dashboardService.RemoveItem(Id.Value, typeof(TInfo));
                                ShowDialog(resultCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                                await NavigationService.GoBackAsync((NavigationConsts.Parameters.GoBack, true));
                            }
                            else
                            {
                                // Any other failure shows the localized error and leaves the page
                                // while keeping the dashboard entry.
                                ShowDialog(resultCode.ToLocalizedString(), TextResources.Error, TextResources.OK);
                                await NavigationService.GoBackAsync();
                            }
                        }
                    }
                }

                if(loadedSuccessfully)
                    await OnDetailsLoaded();
            }
        }


        /// <summary>
        /// The default assigns through the Item property so the change hook and notifications fire;
        /// overrides can await extra work before assigning.
        /// </summary>
        protected virtual Task SetItem(T item)
        {
            Item = item;
            return Task.CompletedTask;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            using (Logger.TrackMethod())
            {
                base.OnNavigatedTo(parameters);

                // The Id parameter is parsed from its string form; a value that is not a Guid
                // leaves the page and shows a not-found toast.
                if (parameters.ContainsKey(nameof(Id)))
                {
                    // Id is directly passed to the view
                    if (Guid.TryParse(parameters[nameof(Id)].ToString(), out Guid item))
                    {
                        Id = item;
                        LoadDetailsCommand.Execute(null);
                    }
                    else
                    {
                        NavigationService.GoBackAsync();
                        toastService.Show(TextResources.AcmpResultCode_ErrorElementNotFound);
                    }
                }
                else
                {
                    // We may know the item already
                    if (parameters.TryGetValue<AcmpData>(NavigationConsts.Parameters.Details, out var tmp))
                    {
                        Id = tmp.Id;
                        LoadDetailsCommand.Execute(null);
                    }
                    else if (Id.HasValue && ShouldRefreshOnNavigatingBack && !parameters.ContainsKey(NavigationConsts.Parameters.PreserveState))
                    {
                        LoadDetailsCommand.Execute(null);
                    }
                }


                // After deleting, we have to refresh
                if (parameters.ContainsKey(NavigationConsts.Parameters.DeletedItem))
                {
                    RefreshDetailsCommand.Execute(null);
                }

                // Explicit refresh is also possible
                if (parameters.ContainsKey(NavigationConsts.Parameters.Refresh))
                {
                    RefreshDetailsCommand.Execute(null);
                }

                if (parameters.ContainsKey(NavigationConsts.Parameters.GoBack))
                {
                    NavigationService.GoBackAsync();
                }

                // Fills an empty title from the loaded item's name.
                if (Item != null && string.IsNullOrEmpty(Title) && Title != Item.Name)
                    Title = Item.Name;
            }
        }
    }
}
