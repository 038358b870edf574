/*
 * Drives the first-run step where the user scans a QR code for login setup or skips it. Scanning
 * asks for camera permission and opens "Scanner". When that page returns with a successful
 * "ScanningResult", OnNavigatedTo marks first steps completed and forwards the same parameters to
 * "Login". Skipping also marks first steps completed and goes to "Login" without them, and another
 * command opens a fixed web page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Xamarin.DeviceServices;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels.FirstSteps
{
    public class ScanLoginPageViewModel : BaseViewModel
    {
        private readonly IAppSettings appSettings;
        private readonly IHyperlinkService hyperlinkService;
        private readonly IPermissions permissionService;

        public ICommand ScanQRCodeCommand { get; set; }

        public ICommand OpenLinkCommand { get; set; }

        public ICommand SkipCommand { get; set; }

        public ICommand ShowSettingsCommand { get; set; }

        public ScanLoginPageViewModel(
            INavigationService navigationService,
            BaseViewModelOptions options,
            IAppSettings appSettings,
            IHyperlinkService hyperlinkService,
            IPermissions permissionService)
            : base(navigationService, options)
        {
            this.permissionService = permissionService;
            this.hyperlinkService = hyperlinkService;
            this.appSettings = appSettings;
            this.ScanQRCodeCommand = new DelegateCommand(async () =>
            {
                await ExecuteScanCommand();
            }).ObservesCanExecute(() => ActivityState.IsIdle);

            OpenLinkCommand = new DelegateCommand(async () =>
            {
                await this.hyperlinkService.OpenUri("https://www.softwarevendor.example/app/configure/");
            });

            SkipCommand = new DelegateCommand(async () =>
            {
                this.appSettings.CompletedFirstSteps = true;
                await NavigationService.NavigateAsync("Login");
            });

            ShowSettingsCommand = new DelegateCommand(async () =>
            {
                await ExecuteShowSettingsCommand();
            }).ObservesCanExecute(() => ActivityState.IsIdle);
        }

        private async Task ExecuteShowSettingsCommand()
        {
            if (this.ActivityState.IsBusy)
            {
                return;
            }

            // BusyBlock keeps the page busy, and both idle-bound commands disabled, until the
            // settings navigation finishes.
            using (this.ActivityState.BusyBlock())
            {
                await NavigateAsync("Settings");
            }
        }

        private async Task ExecuteScanCommand()
        {
            // Requests first and then reads the status, so navigation happens only when it is
            // Granted; any other status leaves the user on this page.
            await this.permissionService.RequestPermissionAsync<CameraPermission>();

            if (await this.permissionService.CheckPermissionStatusAsync<CameraPermission>() == PermissionStatus.Granted)
            {
                await NavigateAsync("Scanner");
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {

            // Runs on every arrival; only a present and successful scan result triggers the move
            // to Login.
            if (parameters.TryGetValue<Models.BarcodeScanResult>("ScanningResult", out var result) && result.Success)
            {
                this.appSettings.CompletedFirstSteps = true;

                // Passes the incoming parameters on, so Login receives the scan result. The
                // navigation is started without awaiting, so the base call below runs right away.
                NavigationService.NavigateAsync("Login", parameters);
            }

            base.OnNavigatedTo(parameters);
        }
    }
}
