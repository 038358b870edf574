/*
 * Runs the barcode scanner page: it locks the screen to portrait while open and unlocks rotation
 * on leaving. A decoded result is wrapped in a BarcodeScanResult and sent back to the previous
 * page under "ScanningResult". Leaving without one adds a failed result instead, so the previous
 * page can tell that no scan happened.
 */
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Xamarin.DeviceServices;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;
using ZXing;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;

namespace Garmedor.Acmp.App.ViewModels
{
    public class ScannerViewModel : BaseViewModel
    {
        private readonly IToastService toastService;
        private readonly IVibrationService vibrationService;
        private readonly IInterfaceSettings interfaceSettings;
        private readonly IOrientationService orientationService;

        public System.Windows.Input.ICommand ResultCommand { get; }

        public ScannerViewModel(INavigationService navigationService, BaseViewModelOptions options, IVibrationService vibrationService,
            IInterfaceSettings interfaceSettings, IOrientationService orientationService) : base(navigationService, options)
        {
            this.interfaceSettings = interfaceSettings;
            this.vibrationService = vibrationService;
            toastService = options.ToastService;
            ResultCommand = new DelegateCommand<Result>(result => ExecuteResultCommand(result));
            this.orientationService = orientationService;
            this.orientationService.RotateToPortrait();
        }

        /// <summary>
        /// Success is true only for non-empty text. Navigation back is queued on the main thread,
        /// and the optional vibration comes after GoBackAsync completes.
        /// </summary>
        public void ExecuteResultCommand(Result result)
        {
            var parameters = new NavigationParameters
            {
                { "ScanningResult", new BarcodeScanResult { Success = !string.IsNullOrEmpty(result.Text), Text = result.Text } }
            };

            Device.BeginInvokeOnMainThread(async () =>
            {
                await NavigationService.GoBackAsync(parameters);

                if (interfaceSettings.IsVibrationEnabled)
                {
                    vibrationService.Vibrate();
                }
            });
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // For example, leaving with the back button gives parameters without "ScanningResult",
            // so a failed empty result is added; a null parameter set gets nothing.
            if (parameters != null && !parameters.ContainsKey("ScanningResult"))
            {
                parameters.Add("ScanningResult", new BarcodeScanResult { Success = false, Text = string.Empty });
            }
            orientationService.UnlockRotation();
            base.OnNavigatedFrom(parameters);
        }
    }
}
