/*
 * Boots the Prism-based Xamarin.Forms app. The static constructor adjusts process-wide settings
 * once, and the registration hooks fill the container with logging, app services, views, dialogs,
 * controls and service clients. OnInitialized then builds the UI, choosing the root page by
 * platform: desktop gets a fixed-size window and other platforms get the shell. It initializes the
 * services one after another, and only once that has finished, whether or not it failed, navigates
 * to the tickets page inside the shell.
 */
using System;
using System.Threading.Tasks;
using Garmedor.Acmp.App.Extensions.ServiceProviderExtensions;
using Garmedor.Logging.Abstractions.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;
using Prism.Ioc;
using Garmedor.Acmp.App.Services.Settings;
using Garmedor.Acmp.App.Services.Localization;
using Garmedor.Acmp.App.Services.Camera;
using Garmedor.Acmp.App.Services.TicketManagement;
using Garmedor.Acmp.App.Services.RfidDevice;
using Garmedor.Acmp.App.Services.AppMessages;
using Garmedor.Acmp.App.Services.Server;
using Garmedor.Acmp.App.Services.Device;
using Garmedor.Acmp.App.Services.AppInfo;
using Garmedor.Acmp.App.Services.Pdf;
using Garmedor.Acmp.App.Services.Printer;
using Garmedor.Acmp.App.Services.Synchronization;
using Garmedor.Xamarin.Services.Authentication;
using Garmedor.Xamarin.Services.CommunityToolkit;
using Garmedor.Xamarin.Services.Dialog;
using Garmedor.Xamarin.Services.File;
using Garmedor.Xamarin.Services.Network;
using Garmedor.Xamarin.Services.Permission;
using Garmedor.Xamarin.Services.Platform;
using Garmedor.Acmp.PublicApi.Contracts;
using Garmedor.Acmp.App.Views.TicketManagement;
using Garmedor.Acmp.App.Views.Dialogs.TicketDialogs;
using Garmedor.Acmp.App.Views.Dialogs.EditDialogs;
using Garmedor.Acmp.App.Views.Dialogs.FilterDialogs;
using Garmedor.Acmp.App.Views.Dialogs;
using Garmedor.Acmp.App.Views.Debug;
using Garmedor.Acmp.App.Models.Debug;
using Garmedor.Acmp.App.Services.Vendor;
using Garmedor.Acmp.App.Templates.MenuTemplates;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Acmp.App.Services.Profile;
using Garmedor.Acmp.App.Controls;
using Garmedor.Acmp.App.Templates.TicketTemplates;
using Garmedor.Acmp.App.Views.Models;
using Garmedor.Acmp.App.Services.Dialog.Work;
using Garmedor.Acmp.App.Services.Dialog.HighlightTime;
using Prism.Behaviors;
using Prism.Forms;
using Garmedor.Acmp.App.Services.Update;
using Garmedor.Acmp.App.Constants;
using Garmedor.Acmp.App.Services.Lock;
using Garmedor.Acmp.App.Services.Sentry;

namespace Garmedor.Acmp.App
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Runs once per process, before App is first used, so both settings are in place before
        /// any page or service is built.
        /// </summary>
        static App()
        {
            XAMLHelper.WarmupVisualFlagsCache();

            // Passing false keeps .NET's invariant globalization mode off, so culture-specific
            // formatting and culture data stay available for localization.
            AppContext.SetSwitch("System.Globalization.Invariant", false);
        }

        protected override void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            // The base call comes first so that Prism's own required types are registered before
            // the logging registration is added.
            base.RegisterRequiredTypes(containerRegistry);
            containerRegistry.RegisterMicrosoftExtensionsLogging();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {         
            // Prism Registrations       
            containerRegistry.RegisterForNavigation<NavigationPage>();

            // Intent Handling
            containerRegistry.RegisterForNavigation<IntentHandlerPage>();

            // Register Extensions
            containerRegistry.AddServicesFromAssemblies();
            containerRegistry.AddLoggingAndExceptionHandling();
            containerRegistry.AddSettingsTracking();
            containerRegistry.AddAppServices();
            containerRegistry.AddAppViews();
            containerRegistry.AddAppDialogPages();
            containerRegistry.AddAppControls();

            containerRegistry.AddServiceClients();
        }

        protected override async void OnInitialized()
        {           
            // Init our App
            InitializeComponent();

            // The container's IServiceProvider is cast to AppServiceProvider and kept in
            // ServiceContainer, and every later resolve in this class goes through it.
            ServiceContainer = Container.Resolve<IServiceProvider>() as AppServiceProvider;

            var platformService = ServiceContainer.GetRequiredService<IPlatformService>();
            // Desktop hosts get MainPage in a window fixed at 500 by 890 units that the user
            // cannot resize; every other platform gets AppShell as the root.
            if (platformService.IsDesktop)
            {
                var mainPage = ServiceContainer.GetRequiredService<MainPage>();

                MainPage = mainPage;

                MainPage.Title = "Garmedor ACMP";
                mainPage.WindowSpecification.Width = 500;
                mainPage.WindowSpecification.Height = 890;
                mainPage.WindowSpecification.Resizable = false;
            }
            else
            {
                MainPage = ServiceContainer.GetRequiredService<AppShell>();
            }

            // This is awaited before navigating, so the tickets page opens with settings, tickets
            // and messages already loaded. InitializeAppData catches its own exceptions, so
            // navigation still happens after a failed start.
            await InitializeAppData();

            // The URI places TicketsPage under AppShell, so the shell's navigation stack is built
            // with the tickets list on top.
            await NavigationService.NavigateAsync($"{PageNames.AppShell}/{PageNames.TicketsPage}");
        }

        private async Task InitializeAppData()
        {
            try
            {
                // Each step is awaited before the next, so they run strictly in this order. An
                // exception from any step skips the remaining ones, including the sync below, and
                // goes straight to the alert.
                await ServiceContainer.GetRequiredService<ILocalizationService>().InitializeAsync();
                await ServiceContainer.GetRequiredService<ISettingsService>().InitializeServerSettings();
                await ServiceContainer.GetRequiredService<ISettingsService>().InitializeServerDependingSettings();
                await ServiceContainer.GetRequiredService<ISettingsService>().InitializeAppInfos();
                await ServiceContainer.GetRequiredService<ISettingsService>().InitializeProfileDependingProperties();
                await ServiceContainer.GetRequiredService<IHdTicketService>().InitializeAsync();
                await ServiceContainer.GetRequiredService<IUpdateService>().InitializeAsync();
                await ServiceContainer.GetRequiredService<IAppMessageQueueService>().InitializeAsync();
                // Clears FFImageLoading's disk cache on every start, so images are fetched again
                // rather than served from an earlier session.
                await FFImageLoading.ImageService.Instance.InvalidateCacheAsync(FFImageLoading.Cache.CacheType.Disk);

                var appSettings = ServiceContainer.GetRequiredService<ISettingsService>().ApplicationSettings;

                // Syncs only when the app is not configuring and the settings record a switch from
                // demo to non-demo mode. For example, IsConfiguring being true skips the sync even
                // after such a switch.
                if (!appSettings.IsConfiguring && appSettings.HasChangedFromDemoToNonDemo)
                {
                    await ServiceContainer.GetRequiredService<ISettingsService>().SyncAsync();
                }
            }
            catch (Exception ex)
            {
                // The alert uses the localized network-error header as its title and the full
                // exception text, including the stack trace, as its message. It passes the queued
                // network messages as the third argument.
                await ServiceContainer
                        .GetRequiredService<IDialogService>()
                        .DisplayAlertAsync(
                            ServiceContainer.GetRequiredService<ILocalizationService>().LocalizedStrings[StringConstants.MessageHeaderNetworkErrorKey],
                            ex.ToString(),
                            ServiceContainer.GetRequiredService<IAppMessageQueueService>().GetNetworkMessages());
            }
        }
    }
}
