using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Barcode;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Models;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Models.ViewModelOptions;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.Services;
using Garmedor.Logging;
using Garmedor.Xamarin.DeviceServices;
using Newtonsoft.Json;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism.Commands;
using Prism.Navigation;

namespace Garmedor.Acmp.App.ViewModels
{
    /// <summary>
    /// Login screen: the fields start from the last used connection, a scanned login code fills
    /// them, and a successful login opens the dashboard, the app link's page or, when the session
    /// expired, the page the user came from.
    /// </summary>
    public class LoginPageViewModel : BaseViewModel
    {
        private readonly ILoginService loginService;
        private readonly IAppSettings appSettings;
        private readonly IConnectionSettings connectionSettings;
        private readonly ISecureStorageService secureStorageService;
        private readonly IAppLinkService appLinkService;
        private readonly IPermissions permissionService;
        private readonly IDashboardService dashboardService;
        private string errorMessage;
        private bool goBack;
        private bool autoLogin;

        public LoginInformation LoginInformation { get; }

        public ICommand LoginCommand { get; }
        public ICommand ScanCommand { get; }
        public ICommand ShowSettingsCommand { get; }

        /// <summary>
        /// A domain login signs in with the domain account; otherwise the ACMP user is used.
        /// </summary>
        public bool IsDomainLogin
        {
            get => LoginInformation.CredentialType == CredentialType.DomainCredentials;
            set => LoginInformation.CredentialType = value ? CredentialType.DomainCredentials : CredentialType.AcmpCredentials;
        }

        public bool SavePassword
        {
            get => appSettings.SavePassword;
            set
            {
                appSettings.SavePassword = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                SetProperty(ref errorMessage, value);
                RaisePropertyChanged(nameof(HasError));
            }
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        public LoginPageViewModel(INavigationService navigationService,
            BaseViewModelOptions options,
            ILoginService loginService,
            IAppSettings appSettings,
            ISecureStorageService secureStorageService,
            IAppLinkService appLinkService,
            IDashboardService dashboardService)
            : base(navigationService, options)
        {
            this.dashboardService = dashboardService;
            this.loginService = loginService;
            this.appSettings = appSettings;
            this.connectionSettings = appSettings.ConnectionSettings;
            this.secureStorageService = secureStorageService;
            this.appLinkService = appLinkService;
            this.permissionService = options.PermissionsService;

            LoginInformation = new LoginInformation(OnLoginInformationChanged, connectionSettings);

            LoginCommand = new DelegateCommand(async () => await ExecuteLoginCommand())
                .ObservesCanExecute(() => ActivityState.IsIdle);
            ScanCommand = new DelegateCommand(async () => await ExecuteScanCommand())
                .ObservesCanExecute(() => ActivityState.IsIdle);
            ShowSettingsCommand = new DelegateCommand(async () => await NavigateAsync("Settings"))
                .ObservesCanExecute(() => ActivityState.IsIdle);
        }

        /// <summary>
        /// Every field is bound through LoginInformation, so the whole object is announced again.
        /// </summary>
        private void OnLoginInformationChanged(string propertyName)
        {
            RaisePropertyChanged(nameof(LoginInformation));
            RaisePropertyChanged(nameof(IsDomainLogin));
        }

        /// <summary>
        /// A saved password is filled in; with the AutoLogin key (set by the app start) it is used
        /// to log in as soon as the page is shown.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);

            goBack = parameters.ContainsKey(NavigationConsts.Parameters.GoBack);

            if (SavePassword)
            {
                LoginInformation.Password = await secureStorageService.GetAsync(nameof(LoginInformation.Password)) ?? string.Empty;

                autoLogin = parameters.ContainsKey(NavigationConsts.Parameters.AutoLogin) && !string.IsNullOrEmpty(LoginInformation.Password);
            }
        }

        /// <summary>
        /// A scanned login code (from the scanner or handed on by the scan login page) replaces the
        /// fields; a code that is no login code is reported as the error text.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationConsts.Parameters.ScanningResult, out IBarcodeScanResult result) && result.Success)
            {
                try
                {
                    LoginInformation.InitFromScanData(JsonConvert.DeserializeObject<LoginQrCodeData>(result.Text) ?? throw new JsonException("Empty login code"));
                    ErrorMessage = string.Empty;
                }
                catch (JsonException e)
                {
                    Logger.LogException(e, "Scanned text is no login code");
                    ErrorMessage = TextResources.Error_InvalidValue;
                }
            }

            base.OnNavigatedTo(parameters);

            if (autoLogin)
            {
                autoLogin = false;
                await ExecuteLoginCommand();
            }
        }

        private async Task ExecuteScanCommand()
        {
            await permissionService.RequestPermissionAsync<CameraPermission>();

            if (await permissionService.CheckPermissionStatusAsync<CameraPermission>() == PermissionStatus.Granted)
            {
                await NavigateAsync("Scanner");
            }
        }

        private async Task ExecuteLoginCommand()
        {
            LoginResult result;

            using (ActivityState.BusyBlock())
            {
                ErrorMessage = string.Empty;

                var info = LoginInformation;
                LoginContext context = IsDomainLogin
                    ? new DomainLoginContext(info.SicsServer, info.SicsPort, info.User, info.Password, info.AcmpServer, info.DomainName, info.AcmpServerId)
                    : new AcmpLoginContext(info.SicsServer, info.SicsPort, info.User, info.AcmpServer, info.Password, info.AcmpServerId);

                result = await loginService.LoginAsync(context);

                // Null means the login was cancelled.
                if (result == null)
                {
                    return;
                }

                if (!result.IsSuccessful)
                {
                    ErrorMessage = result.ErrorMessage;
                    return;
                }

                // The recently used items of this run belong to the user signed in before; the new
                // user gets his own back.
                if (dashboardService.LastUsedItems.Count > 0)
                    dashboardService.SaveDashboardToLastUser(connectionSettings.LastUsedAcmpServer, connectionSettings.LastUsedUserName, connectionSettings.LastCredentialType);
                SaveConnection();
                var dashboard = appSettings.UserDashboards.FirstOrDefault(d => d.Server == connectionSettings.LastUsedAcmpServer && d.Username == connectionSettings.LastUsedUserName && d.CredentialType == connectionSettings.LastCredentialType);
                dashboardService.LastUsedItems = new ObservableCollection<AcmpData>(dashboard?.Items ?? new System.Collections.Generic.List<AcmpData>());
            }

            var parameters = new NavigationParameters();
            if (result.MissingPrerequisiteInformation != null)
            {
                parameters.Add(NavigationConsts.Parameters.ShowExtendedInformationDisplayPage, result.MissingPrerequisiteInformation);
            }

            if (goBack)
            {
                parameters.Add(NavigationConsts.Parameters.NavigatedBackAfterLogin, true);
                await NavigationService.GoBackAsync(parameters);
            }
            else
            {
                // An app link's query (a search text or an id) goes to its page. The link is taken
                // once: parsing no link leaves none valid, so a later login opens the dashboard.
                if (appLinkService.IsValid && !string.IsNullOrEmpty(appLinkService.Operation))
                    parameters.Add(appLinkService.Operation, appLinkService.Query);
                var path = appLinkService.IsValid && !string.IsNullOrEmpty(appLinkService.NavigationPath) ? appLinkService.NavigationPath : "/Menu/Nav/Dashboard";
                appLinkService.TryParse(null);
                await NavigateAsync(path, parameters);
            }
        }

        /// <summary>
        /// The connection becomes the last used one, which reconnects and the settings pages read.
        /// The password is kept in secure storage only while SavePassword is set.
        /// </summary>
        private void SaveConnection()
        {
            connectionSettings.LastUsedSicsServer = LoginInformation.SicsServer;
            connectionSettings.LastUsedSicsPort = LoginInformation.SicsPort;
            connectionSettings.LastUsedAcmpServer = LoginInformation.AcmpServer;
            connectionSettings.LastUsedAcmpServerId = LoginInformation.AcmpServerId;
            connectionSettings.LastUsedUserName = LoginInformation.User;
            connectionSettings.LastUsedDomain = IsDomainLogin ? LoginInformation.DomainName : string.Empty;

            if (SavePassword)
            {
                secureStorageService.SetAsync(nameof(LoginInformation.Password), LoginInformation.Password);
            }
            else
            {
                secureStorageService.Remove(nameof(LoginInformation.Password));
            }
        }
    }
}
