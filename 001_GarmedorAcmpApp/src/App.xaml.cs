/*
 * Hosts the Prism application: it registers settings, logging and services in the container,
 * chooses the interface language and theme, and navigates to the first page. Prism's startup runs
 * RegisterRequiredTypes and then RegisterTypes from within base.Initialize. The override of
 * Initialize reads the settings only after that call, so it relies on the settings field already
 * being set. OnInitialized picks the first page from two settings flags and shows an error page if
 * that navigation fails. Afterwards, links received at run time, back-button checks and lifecycle
 * events pass through the public members.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Interfaces;
using Garmedor.Acmp.App.Libs.Helper;
using Garmedor.Acmp.App.Libs.Implementations.Settings;
using Garmedor.Acmp.App.Libs.Interfaces;
using Garmedor.Acmp.App.Libs.Interfaces.Settings;
using Garmedor.Acmp.App.Libs.Logger;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.App.Services;
using Garmedor.Acmp.App.ViewModels.Settings;
using Garmedor.Acmp.App.Views;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Essentials.DeviceServices;
using Garmedor.Xamarin.Prism;
using Microsoft.Extensions.Logging;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Garmedor.Acmp.App
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Stays null until CreateAndRegisterLogger runs, which is why the exception handlers and
        /// lifecycle methods use ?. on it.
        /// </summary>
        private ILoggerEx logger;
        private IAppSettings settings;
        private IAppStateService appStateService;
        /// <summary>
        /// Holds the link given at construction until it is consumed; HandleOpenUrlFromBackground
        /// reuses it for later links.
        /// </summary>
        private IAppLinkService appLinkService;
        public int NavigationStackCount
        {
            get
            {
                // Returns 0 when there is no main page, so no navigation exists.
                return GetNavigation()?.NavigationStack.Count ?? 0;
            }
        }

        /// <summary>
        /// The container and the overridden registration methods are already available once
        /// base(initializer) returns, which is why Container can be used here.
        /// </summary>
        public App(IPlatformInitializer initializer = null, string navigationUrl = null, Action<App> onFinishedDiContainer = null)
            : base(initializer)
        {
            appLinkService = Container.Resolve<IAppLinkService>();
            appLinkService.TryParse(navigationUrl);
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                logger?.LogException(e.ExceptionObject as Exception, "UnhandledException", Garmedor.Logging.LogEntryLevel.Error);
            };

            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                logger?.LogException(e.Exception, "UnobservedTaskException", Garmedor.Logging.LogEntryLevel.Error);
                // Besides logging, the user sees an alert for any task exception that nobody
                // observed.
                Container.Resolve<Acr.UserDialogs.IUserDialogs>()?.Alert(TextResources.UnobservedTaskException);
            };
            // Runs after both handlers are attached, so the caller's extra setup happens with
            // exception logging already in place.
            onFinishedDiContainer?.Invoke(this);
            // On Android, the window resizes when the soft keyboard opens instead of being panned.
            global::Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this, WindowSoftInputModeAdjust.Resize);
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Only the exact names "de-DE" and "de" select German; "de-AT", for example, and every
            // other culture fall back to English.
            if (!settings.CompletedFirstSteps)
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "de-DE":
                    case "de":
                        settings.InterfaceSettings.AppLanguage = Libs.Models.Languages.Deutsch;
                        break;
                    case "en":
                        settings.InterfaceSettings.AppLanguage = Libs.Models.Languages.English;
                        break;
                    default:
                        settings.InterfaceSettings.AppLanguage = Libs.Models.Languages.English;
                        break;
                }

                // On a first run the culture changes only if the chosen language maps to a
                // supported culture; the choice is still stored in the settings either way.
                if (SupportedLanguages.TryGetCulture(settings.InterfaceSettings.AppLanguage, out var cultureInfo))
                {
                    System.Globalization.CultureInfo.CurrentUICulture = cultureInfo;
                    logger.LogInformation("Setting first run CurrentUICulture to " + cultureInfo.Name);
                }
            }
            // After the first steps are done, the stored language always wins over the device
            // culture.
            if (settings.CompletedFirstSteps && SupportedLanguages.TryGetCulture(settings.InterfaceSettings.AppLanguage, out var culture))
            {
                logger.LogInformation("Setting CurrentUICulture to " + culture.Name);
                System.Globalization.CultureInfo.CurrentUICulture = culture;
            }

            Garmedor.Xamarin.Essentials.Api.Initialize();
            // Recomputed on each start; CreateDirectory does nothing when the folder already
            // exists.
            settings.ConnectionSettings.CertificateFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Certificates");
            System.IO.Directory.CreateDirectory(settings.ConnectionSettings.CertificateFolder);
        }

        protected override void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            // These five singletons are registered before AppSettings is resolved, so resolving it
            // can draw on them.
            containerRegistry.RegisterSingleton<IPreferencesService, PreferencesService>();
            containerRegistry.RegisterSingleton<ISecureStorageService, SecureStorageService>();
            containerRegistry.RegisterSingleton<IConnectionSettings, ConnectionSettings>();
            containerRegistry.RegisterSingleton<ILoggingSettings, LoggingSettings>();
            containerRegistry.RegisterSingleton<IInterfaceSettings, InterfaceSettings>();
            settings = Container.Resolve<AppSettings>();
            containerRegistry.RegisterInstance<IAppSettings>(settings);

            // The logger is built from the logging settings, so it must come after settings is
            // assigned.
            CreateAndRegisterLogger();
            containerRegistry.RegisterInstance<Garmedor.Logging.ILogger>(logger);
            containerRegistry.RegisterInstance<ILoggerEx>(logger);
            // Unlike the two instances above, this wrapper is a plain registration, so each
            // resolve gets a new wrapper.
            containerRegistry.Register<Microsoft.Extensions.Logging.ILogger, Garmedor.Logging.Microsoft.LoggerWrapper>();

            base.RegisterRequiredTypes(containerRegistry);
        }

        private void CreateAndRegisterLogger()
        {
            var appLogger = LoggerCreator.GetAppLoggerBasedOnSettings(settings.LoggingSettings);
            logger = new LoggerEx(appLogger, true);
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            CompositionRoot.RegisterXamarinEssentialsTypes(containerRegistry);
            CompositionRoot.RegisterAcmpAppTypes(containerRegistry);
            CompositionRoot.RegisterAcmpAppNavigation(containerRegistry);
            CompositionRoot.RegisterAcmpAppLibTypes(containerRegistry, Container);
            // This runs only after all four registration groups, so the concrete service is
            // complete when the lifecycle methods use it.
            appStateService = Container.Resolve<IAppStateService>();
        }

        /// <summary>
        /// Because this method is async void, a failure thrown by the navigation is not caught
        /// here; only a failed result leads to the error page.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();

            var themeService = Container.Resolve<IThemeService>();
            if (settings.InterfaceSettings.IsDarkModeEnabled)
            {
                themeService.SwitchTheme(Services.Themes.Dark);
            }
            else
            {
                themeService.SwitchTheme(Services.Themes.Light);
            }

            logger?.LogMessage("Manufacturer: " + DeviceInfo.Manufacturer + ", Model: " + DeviceInfo.Model, Garmedor.Logging.LogEntryLevel.Verbose);
            logger?.LogMessage($"Platform: {DeviceInfo.Platform}, Version: {DeviceInfo.VersionString}", Garmedor.Logging.LogEntryLevel.Verbose);
            logger?.LogMessage($"DeviceType: {DeviceInfo.DeviceType}", Garmedor.Logging.LogEntryLevel.Verbose);
            logger?.LogMessage("App-Version: " + Assembly.GetExecutingAssembly().GetName().Version?.ToString(), Garmedor.Logging.LogEntryLevel.Verbose);

            INavigationResult result;
            if (settings.CompletedFirstSteps)
            {
                // The AutoLogin key is added with a null value, so the login page can only react
                // to the key being there.
                result = await NavigationService.NavigateAsync("/Nav/Login", new NavigationParameters { { NavigationConsts.Parameters.AutoLogin, null } });
            }
            else if (settings.AcceptedPrivacy)
            {
                result = await NavigationService.NavigateAsync("/Nav/ScanLogin");
            }
            else
            {
                result = await NavigationService.NavigateAsync("/Nav/PrivacyPolicy");
            }

            // On failure, the error page replaces whatever the navigation left as the main page.
            if (!result.Success)
            {
                SetMainPageFromException(result.Exception);
            }
        }

        /// <summary>
        /// Puts the exception's type name in bold over a scrollable full text; if ex is null, the
        /// fallback title appears and ex + "" gives an empty body.
        /// </summary>
        private void SetMainPageFromException(Exception ex)
        {
            logger.LogException(ex, null, Garmedor.Logging.LogEntryLevel.Error);

            // Display error
            StackLayout error = new StackLayout() { Padding = new Thickness(40) };
            error.Children.Add(new Label
            {
                Text = ex?.GetType()?.Name ?? "Unknown Error encountered",
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center
            });
            error.Children.Add(new ScrollView
            {
                Content = new Label
                {
                    Text = ex + "",
                    LineBreakMode = LineBreakMode.WordWrap
                }
            });

            MainPage = new ContentPage { Content = error };
        }

        public bool HandleOpenUrlFromBackground(string url)
        {
            // A link arriving while the app runs is accepted only when a connection exists and the
            // parse yields a non-empty navigation path; its page then opens with its operation and
            // query, as after the login, and the link is taken: a later login opens the dashboard.
            // Otherwise false is returned and the link is ignored.
            if (Container.Resolve<IAcmpService>().IsConnected)
            {
                if (appLinkService.TryParse(url) && !string.IsNullOrEmpty(appLinkService.NavigationPath))
                {
                    var parameters = new NavigationParameters();
                    // The operation becomes the parameter key and the query its value; a link
                    // without an operation navigates with no parameters.
                    if (!string.IsNullOrEmpty(appLinkService.Operation))
                        parameters.Add(appLinkService.Operation, appLinkService.Query);
                    // The path is copied before TryParse(null), so the navigation uses this link's
                    // path no matter what the reset leaves in NavigationPath.
                    var path = appLinkService.NavigationPath;
                    appLinkService.TryParse(null);
                    // The navigation is queued on the UI thread, so true means the link was
                    // accepted, not that the page opened.
                    Device.BeginInvokeOnMainThread(async () => await NavigationService.NavigateAsync(path, parameters));
                    return true;
                }
            }
            return false;
        }

        public void CloseMenu()
        {
            if (MainPage is FlyoutPage flyoutPage)
            {
                flyoutPage.IsPresented = false;
            }
        }

        public bool ShouldExit
        {
            get
            {
                // Exit is allowed only while the flyout menu is closed; with the menu open, back
                // should close the menu first.
                if (MainPage is FlyoutPage flyoutPage)
                    return flyoutPage.IsPresented == false;

                return true;
            }
        }

        public async Task<bool> ShowClosingDialog()
        {
            // The dialog appears on the topmost page of the current stack, and the result is true
            // when the user picks Yes.
            return await GetNavigation()?.NavigationStack.Last().DisplayAlert(TextResources.Close, TextResources.ConfirmCloseMessage, TextResources.Yes, TextResources.No);
        }

        private INavigation GetNavigation()
        {
            NavigableElement navigableElement = null;
            // Inside a flyout, navigation belongs to the detail page, not to the flyout itself.
            if (MainPage is FlyoutPage flyoutPage)
            {
                navigableElement = flyoutPage.Detail;
            }
            else
            {
                navigableElement = MainPage;
            }
            return navigableElement?.Navigation;
        }

        protected override void OnResume()
        {
            // Lifecycle events reach the state service only when it is the concrete
            // AppStateService; any other implementation gets none of OnStart, OnSleep or OnResume.
            if (appStateService != null && appStateService is AppStateService appStateServiceEx)
            {
                appStateServiceEx.OnResume();
            }
            logger?.LogInformation("Resuming");
            base.OnResume();
        }

        protected override void OnSleep()
        {
            if (appStateService != null && appStateService is AppStateService appStateServiceEx)
            {
                appStateServiceEx.OnSleep();
            }
            logger?.LogInformation("Sleeping");
            base.OnSleep();
        }

        protected override void OnStart()
        {
            if (appStateService != null && appStateService is AppStateService appStateServiceEx)
            {
                appStateServiceEx.OnStart();
            }
            // The service is notified before the log entry and before Prism's base handling.
            logger?.LogInformation("Starting");
            base.OnStart();
        }
    }
}
