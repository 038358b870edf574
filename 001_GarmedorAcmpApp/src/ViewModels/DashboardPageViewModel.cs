/*
 * Drives the dashboard page. Each time the page is navigated to, it first forwards any successful
 * barcode scan as a search. It then empties the list, refreshes the asset count and refills Items
 * from the dashboard service's last-used items. Selecting an item runs ItemTappedCommand, which
 * opens the details page registered for the item's concrete type. The asset count is requested
 * only when the server supports GetAssetCount version 1; otherwise the stats section is hidden.
 */
using Acr.UserDialogs;
using Garmedor.Acmp.App.Extensions;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Extensions;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Libs.Services;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.PublicApi.Messages;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;

namespace Garmedor.Acmp.App.ViewModels
{
    public class DashboardPageViewModel : BaseViewModel
    {
        private readonly IAcmpService acmpService;
        private readonly IRightGuard rightGuard;
        private IDashboardService dashboardService;
        private bool itemTapped;
        private bool isAssetCountVisible;
        private string assetCount;
        private AcmpData selectedItem;

        public ICommand RefreshCommand { get; }
        public ICommand ScanCommand { get; }
        public ICommand ItemTappedCommand { get; }
        public ObservableCollection<AcmpData> Items { get; }

        public AcmpData SelectedItem
        {
            get { return selectedItem; }
            // Setting a non-null item executes ItemTappedCommand and then resets the selection to
            // null. Trace: the setter stores X, Execute reads SelectedItem as X, and the handler
            // sets it to null; the nested setter call with null does nothing further, and the
            // outer setter sets null again.
            set
            {
                SetProperty(ref selectedItem, value);
                if (value != null)
                {
                    ItemTappedCommand.Execute(value);
                    SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Has no backing field, so the IsAssetCountVisible setter raises its change notification
        /// by hand.
        /// </summary>
        public bool ShowStatsDashboard => IsAssetCountVisible;

        public bool IsAssetCountVisible
        {
            get { return isAssetCountVisible; }
            set
            {
                SetProperty(ref isAssetCountVisible, value);
                RaisePropertyChanged(nameof(ShowStatsDashboard));
            }
        }
        public string AssetCount
        {
            get { return assetCount; }
            set { SetProperty(ref assetCount, value); }
        }


        public DashboardPageViewModel(INavigationService navigationService, IAcmpService acmpService,  IRightGuard rightGuard, IDashboardService dashboardService, BaseViewModelOptions options)
            : base(navigationService, options)
        {
            this.acmpService = acmpService;
            this.rightGuard = rightGuard;
            this.dashboardService = dashboardService;
            RefreshCommand = new DelegateCommand(async() => await ExecuteRefreshCommand());
            // Ignores the command parameter and reads SelectedItem when executed, so running the
            // command while nothing is selected does nothing.
            ItemTappedCommand = new DelegateCommand(async() => await ExecuteItemTappedCommand(SelectedItem));
            ScanCommand = new DelegateCommand(async() => await ExecuteScanCommand());
            Items = new ObservableCollection<AcmpData>();
        }

        /// <summary>
        /// Clears Items first so entries are not duplicated across calls. If LastUsedItems is null,
        /// the list stays empty.
        /// </summary>
        private void OnDashboardItemsChanged()
        {
            using(Logger.TrackMethod(nameof(OnDashboardItemsChanged), Garmedor.Logging.LogEntryLevel.Message))
            {
                ClearItems();

                if(dashboardService.LastUsedItems != null)
                {
                    Logger.LogMessage("Adding last used Dashboard items..");
                    foreach(var item in dashboardService.LastUsedItems)
                    {
                        Items.Add(item);
                        Logger.LogObject(item, $"Added {item.Name} - {item.Id}", Garmedor.Logging.LogEntryLevel.Debug);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the scan result is handled first, then the list is cleared, the count
        /// refreshed and the items rebuilt.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // ParseText returns the search text and an optional navigation path. Without a path
            // the text goes to the Assets search; with one, the call goes straight to
            // NavigationService and bypasses the base logging and error dialog.
            if(parameters.TryGetValue("ScanningResult", out IBarcodeScanResult result) && result.Success)
            {
                var text = result.ParseText(out var navigationPath);
                if(string.IsNullOrEmpty(navigationPath))
                {
                    await NavigateAsync("Assets", ("ExecuteSearch", text));
                }
                else
                {
                    await NavigationService.NavigateAsync(navigationPath, ("ExecuteSearch", text));
                }
            }

            // Runs whether or not a scan was handled. It leaves the list empty during the awaited
            // refresh, and OnDashboardItemsChanged clears it once more before refilling.
            ClearItems();
            await Refresh();
            OnDashboardItemsChanged();
            RaisePropertyChanged(nameof(Items));
        }

        private void ClearItems()
        {
            Logger.LogMessage("Clearing Dashboard items..");
            Items.Clear();
        }


        protected async Task ExecuteRefreshCommand()
        {
            await Refresh();
        }

        /// <summary>
        /// The work runs inside an ActivityState busy block that is disposed on every exit. Any
        /// exception is logged and swallowed, so callers never see a refresh failure.
        /// </summary>
        protected async Task Refresh()
        {
            using(Logger.TrackMethod(nameof(Refresh), Garmedor.Logging.LogEntryLevel.Message))
            using (ActivityState.BusyBlock())
            {
                try
                {
                    await RefreshAssetCount();
                    return;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, $"Error while refreshing Dashboard");
                }
            }
        }
        private async Task RefreshAssetCount()
        {
            // If the server lacks GetAssetCount version 1, the count section is hidden and no
            // request is sent.
            if (!CommandVersionService.ContainsCommands((AcmpCommands.GetAssetCount, 1)))
            {
                IsAssetCountVisible = false;
                return;
            }

            IsAssetCountVisible = true;
            var response = await acmpService.PublishAsync<TGetAssetCountResponse_V1>(new TGetAssetCountRequest_V1());
            // A valid response supplies the server's AcmpErrorCode; an invalid one falls back to
            // the app-side error code. Any error shows "-" instead of a number.
            var errorCode = response.IsValidResponse ? (ErrorCode)response.Response.AcmpErrorCode : response.AppErrorCode;
            if (errorCode.IsError)
            {
                Logger.LogError($"Received ErrorCode '{errorCode.Value}', ResultCode '{response.Response?.ResultCode}' - '{response.Response?.ResultMessage}' while refreshing asset count in Dashboard");
                AssetCount = "-";
                return;
            }

            AssetCount = response.Response.Count.ToString();
        }

        private async Task ExecuteScanCommand()
        {
            // Permission is requested first and then checked. Only Granted opens the Scanner page,
            // with no parameters; any other status leaves the user on the dashboard with no
            // message.
            await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.CameraPermission>();
            var permissionStatus = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.CameraPermission>();
            if (permissionStatus == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                await NavigateAsync("Scanner");
        }

        private bool CanTapItem(AcmpData arg)
        {
            return !itemTapped;
        }

        /// <summary>
        /// itemTapped is true while a tap is being handled and is reset once OnItemTapped finishes;
        /// a null item only toggles the flag.
        /// </summary>
        private async Task ExecuteItemTappedCommand(AcmpData item)
        {
            itemTapped = true;

            using(Logger.TrackMethod(nameof(ExecuteItemTappedCommand), Garmedor.Logging.LogEntryLevel.Message))
            {
                if(item != null)
                {
                    SelectedItem = null;
                    await OnItemTapped(item);
                }
            }

            itemTapped = false;
        }

        private async Task OnItemTapped(AcmpData item)
        {
            using(Logger.TrackMethod(nameof(OnItemTapped), Garmedor.Logging.LogEntryLevel.Message))
            {
                Logger.LogObject(item, "Tapped Item");
                await NavigateAsync(AcmpDataToDetailsPage(item), ("Id", item.Id));
            }
        }

        /// <summary>
        /// Matches on the item's concrete type and returns the registered details path for that
        /// type. Any other type yields null, which is then passed on as the navigation name.
        /// </summary>
        private string AcmpDataToDetailsPage(AcmpData item)
        {
            switch(item)
            {
                case AssetCollectionInfo _: return NavigationPathProvider.GetRegisterPath("AssetCollectionDetails", "AssetCollectionDetails");
                case AssetInfo _: return NavigationPathProvider.GetRegisterPath("AssetDetails", "AssetDetails");
                case AssetTypeInfo _: return NavigationPathProvider.GetRegisterPath("AssetTypeDetails", "AssetTypeDetails");
                case CompanyInfo _: return NavigationPathProvider.GetRegisterPath("CompanyDetails", "CompanyDetails");
                case ContactInfo _: return NavigationPathProvider.GetRegisterPath("ContactDetails", "ContactDetails");
                case ContractInfo _: return NavigationPathProvider.GetRegisterPath("ContractDetails", "ContractDetails");
                case CostCenterInfo _: return NavigationPathProvider.GetRegisterPath("CostCenterDetails", "CostCenterDetails");
                case DepartmentInfo _: return NavigationPathProvider.GetRegisterPath("DepartmentDetails", "DepartmentDetails");
                case LocationInfo _: return NavigationPathProvider.GetRegisterPath("LocationDetails", "LocationDetails");
                case TicketInfo _: return NavigationPathProvider.GetRegisterPath("TicketDetails", "TicketDetails");
                default: return null;
            }
        }
    }
}
