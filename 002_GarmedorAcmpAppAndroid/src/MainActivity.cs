/*
 * Hosts the Xamarin.Forms App as the launcher activity and connects Android callbacks to it.
 * OnCreate switches to the real theme and runs Init to set up the plugins. It then builds App with
 * the launch URL, loads it and gives the static SerializableAppSettings objects the same App.
 * Later links arrive through OnNewIntent, activity and permission results are forwarded, and back
 * presses go through IHardwareNavigation before any default handling. The nested Logger lets the
 * image loader log before the DI container exists by holding entries until a logger resolves.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;

using Acr.UserDialogs;

using Garmedor.Acmp.App.Libs;
using Garmedor.Acmp.App.Libs.Helper;
using Garmedor.Acmp.App.Libs.Modules;
using Garmedor.Acmp.App.Models;
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Logging;
using Garmedor.Xamarin;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;
using Garmedor.Xamarin.Helpers;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

using FFImageLoading;
using FFImageLoading.Config;
using FFImageLoading.Forms.Platform;
using FFImageLoading.Helpers;

using Newtonsoft.Json;

using Prism.Services.Dialogs;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

using ZXing.Net.Mobile.Android;

using CurrentActivityPlugin = Plugin.CurrentActivity.CrossCurrentActivity;

namespace Garmedor.Acmp.App.Android
{
    /// <summary>
    /// SingleTop sends acmp: links opened while this activity is on top to OnNewIntent instead of
    /// starting a new instance. The listed configuration changes, such as rotation, do not recreate
    /// the activity, so OnCreate and App are not rebuilt.
    /// </summary>
    [Activity(Label = "ACMP", Icon = "@mipmap/ic_launcher", Theme = "@style/SplashTheme", RoundIcon = "@mipmap/ic_launcher_round", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard, ResizeableActivity = false)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "acmp")]
    public class MainActivity : FormsAppCompatActivity
    {
        // Created once in OnCreate; OnNewIntent and OnBackPressed dereference it with !, so they
        // assume OnCreate has already run.
        private App? app;

        // Raised with the raw request code, result and data for each OnActivityResult, before the
        // base implementation runs.
        public event global::System.Action<int, Result, Intent>? ActivityResult;

        protected override void OnCreate(Bundle? bundle)
        {
            // The manifest starts the activity on SplashTheme; ActivityTheme replaces it before
            // base.OnCreate builds the UI.
            this.SetTheme(Resource.Style.ActivityTheme);

            // These static layout resources are read by FormsAppCompatActivity during its setup,
            // so they are assigned before base.OnCreate.
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.menu_layout;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar_layout;

            base.OnCreate(bundle);

            // Plugins are set up before App exists; the logger lambda inside Init copes with the
            // still-null app field.
            this.Init(bundle);

            // The intent's data string holds the acmp: URL when the app was started from a link,
            // or null for a normal launch.
            this.app = new App(new AndroidInitializer(this), this.Intent?.DataString, this.OnFinishedDiContainer);

            this.LoadApplication(this.app);
            // The settings classes keep App in static fields; each nested settings group gets its
            // own reference.
            SerializableAppSettings.App = this.app;
            SerializableAppSettings.SerializableConnectionSettings.App = this.app;
            SerializableAppSettings.SerializableLoggingSettings.App = this.app;
            SerializableAppSettings.SerializableInterfaceSettings.App = this.app;
            return;
        }

        // Passed to App as its container-ready callback; the body is empty.
        private void OnFinishedDiContainer(App app)
        {
            return;
        }

        // Looks for settings.xml in the app-specific external files directory, parses it as
        // SerializableAppSettings and deletes it; a missing directory is logged through the
        // container's ILogger.
        private void ReadSettingsFile(App app)
        {
            Java.IO.File? externalFileDir = global::Android.App.Application.Context.GetExternalFilesDir(null);
            if (externalFileDir is null)
            {
                ((app.Container.Resolve(typeof(Garmedor.Logging.ILogger))) as Garmedor.Logging.ILogger)?.LogError("Couldn't access ExternalFilesDir!");
            }
            else
            {
                var filePath = Path.Combine(externalFileDir.AbsolutePath, @"settings.xml");
                if (File.Exists(filePath))
                {
                    var appSettings = Garmedor.Serialization.SerializationHelper.XmlDeserializeFromString<SerializableAppSettings>(File.ReadAllText(filePath));
                    // Deleted right after parsing, so the file is read once; an exception from
                    // parsing escapes before this line and leaves the file in place.
                    File.Delete(filePath);
                }
            }
        }

        // Applies a connection.json from the external files directory to the login screen. The
        // connection fields go into the LoginPageViewModel, and the TCP logging settings are
        // applied before the app logger is rebuilt.
        private void ReadConnectionFile(App app)
        {
            // Dereferenced with ! below, so an ILogger must be registered in the container.
            var logger = (app.Container.Resolve(typeof(Garmedor.Logging.ILogger))) as Garmedor.Logging.ILogger;
            Java.IO.File? externalFileDir = global::Android.App.Application.Context.GetExternalFilesDir(null);
            if (externalFileDir is null)
            {
                logger!.LogError("Couldn't access ExternalFilesDir!");
                return;
            }
            else
            {
                var filePath = Path.Combine(externalFileDir.AbsolutePath, @"connection.json");

                logger!.LogInformation("Path where to place the connection.json: " + filePath);
                if (File.Exists(filePath))
                {
                    logger.LogInformation("connection.json found, trying to parse");
                    try
                    {
                        // A file holding the JSON literal null deserializes to null and is skipped
                        // without deletion; malformed JSON throws and is logged by the catch
                        // below.
                        if (JsonConvert.DeserializeObject<QaTestingFileData>(File.ReadAllText(filePath)) is { } connection)
                        {
                            // Values are applied only when the root is a NavigationPage showing
                            // the login page; otherwise nothing changes and the file stays for a
                            // later call.
                            if (app.MainPage is NavigationPage navPage)
                            {
                                if (navPage.CurrentPage.BindingContext is LoginPageViewModel loginVm)
                                {
                                    loginVm.LoginInformation.AcmpServer = connection.Acmp;
                                    loginVm.LoginInformation.AcmpServerId = connection.AcmpServerId;
                                    loginVm.LoginInformation.DomainName = connection.Domain;
                                    loginVm.LoginInformation.SicsPort = connection.Port;
                                    loginVm.LoginInformation.SicsServer = connection.Sics;
                                    loginVm.LoginInformation.User = connection.Username;

                                    var loggingSettings = (app.Container.Resolve(typeof(Garmedor.Acmp.App.Libs.Interfaces.Settings.ILoggingSettings))) as Garmedor.Acmp.App.Libs.Interfaces.Settings.ILoggingSettings;
                                    var baseLogger = (app.Container.Resolve(typeof(Garmedor.Acmp.App.Libs.Logger.ILoggerEx))) as Garmedor.Acmp.App.Libs.Logger.ILoggerEx;

                                    loggingSettings!.EnableTcpLogging = connection.EnableTcpLogging;
                                    loggingSettings.TcpLoggingAddress = connection.TcpLoggingTarget;

                                    // A new logger is built from the updated settings and swapped
                                    // into the shared ILoggerEx. That logger stays active while
                                    // TCP or file logging is on; for example, TCP off and file on
                                    // keeps it active.
                                    var applicationLogger = LoggerCreator.GetAppLoggerBasedOnSettings(loggingSettings);

                                    baseLogger!.UpdateLogger(applicationLogger);
                                    baseLogger.IsActive = loggingSettings.EnableTcpLogging || loggingSettings.EnableFileLogging;

                                    logger.LogInformation("connection.json loaded successfully and will be deleted");

                                    // Deletion comes last, so a failure anywhere above leaves the
                                    // file for another attempt.
                                    File.Delete(filePath);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.LogException(ex, "Unable to parse connection.json", LogEntryLevel.Error);
                    }
                }
                else
                {
                    logger.LogInformation("connection.json not found, skipping");
                    // Writes the directory listing to the log to help find a misplaced or misnamed
                    // file.
                    logger.LogInformation("files in the folder are: " + String.Join(Environment.NewLine,Directory.GetFiles(global::Android.App.Application.Context.GetExternalFilesDir(null)!.AbsolutePath)));
                }
            }
        }

        protected override void OnNewIntent(Intent? intent)
        {
          // With SingleTop, a link opened while the activity is running arrives here, and its URL
          // reaches App before the base handler runs.
          app!.HandleOpenUrlFromBackground(intent!.DataString);

          base.OnNewIntent(intent);
        }

        // Registers this activity and its saved state with each UI plugin; App is created only
        // after this returns.
        private void Init(Bundle? bundle)
        {
            // For Userdialogs
            UserDialogs.Init(this);

            // Forms initialisieren
            Forms.Init(this, bundle);

            // For Permissions, etc.
            global::Xamarin.Essentials.Platform.Init(this, bundle);

            // For XF.Material
            XF.Material.Droid.Material.Init(this, bundle);

            // Needed for ZXing.Net.Mobile
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            // Resolved lazily because app is still null while Init runs; the image loader's logger
            // keeps calling this until the container yields an ILogger.
            Func<ILogger?> getLogger = () => this.app?.Container?.Resolve(typeof(ILogger)) as ILogger;

            CachedImageRenderer.Init(false);
            CachedImageRenderer.InitImageViewHandler();
            // Verbose output, including cancelled loads, goes to the nested Logger, which queues
            // messages until the container logger exists.
            ImageService.Instance.Initialize(new Configuration
            {
                Logger = new Logger(getLogger),
                VerboseLogging = true,
                ExecuteCallbacksOnUIThread = true,
                VerboseLoadingCancelledLogging = true,
            });

            TintedImageSourceHandler.Init();

            CurrentActivityPlugin.Current.Init(this, bundle);
            XF.Material.Droid.Material.Init(this, bundle); //Material Init

            // Stores this activity in OrientationService's static field, which its rotation
            // methods depend on.
            OrientationService.Init(this);


            // Lock Orientation, when Screen size is to small
            if (this.Resources?.Configuration?.SmallestScreenWidthDp < 600)
            {
                // Devices whose smallest width is under 600dp are locked to portrait; wider
                // devices keep the system's choice until OrientationService changes it.
                this.RequestedOrientation = ScreenOrientation.Portrait;
            }
        }

        // Returns default(T) when app or its container is null or the resolved object is not a T,
        // so callers can test for null.
        private T? ContainerResolve<T>()
        {
            if (this.app?.Container?.Resolve(typeof(T)) is T service)
            {
                return service;
            }

            return default;
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Tab key-downs are reported as handled and never reach the base activity's key
            // handling.
            return keyCode == Keycode.Tab ? true : base.OnKeyDown(keyCode, e);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent? data)
        {
            // Subscribers are notified before the base implementation runs.
            this.ActivityResult?.Invoke(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);
        }

        #region Permission Result laut Plugin-Doku in Forms wohl notwendig

        /// <summary>
        /// Android Permission request callback.
        /// </summary>
        /// <param name="requestCode">Request code.</param>
        /// <param name="permissions">Permission list.</param>
        /// <param name="grantResults">Grant results.</param>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // Both permission plugins receive the same results, since either may have issued the
            // request; the base call follows.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        #endregion

        // Back handling runs on the UI thread in a fixed order. A subscriber that sets Handled
        // stops it, and with more than one page on the stack the default back runs. On the root
        // page, if ShouldExit is set, a closing dialog decides whether to exit; otherwise the menu
        // is closed.
        [Obsolete("Obselete from Android SDK Level 33 and higher. Current Workarounds make problems with dialogs not getting closed by Backpresses")]
        public override void OnBackPressed()
        {
            // If no IHardwareNavigation is registered, the press is ignored and base.OnBackPressed
            // is never called.
            if (this.ContainerResolve<IHardwareNavigation>() is { } hardwareNavigation)
            {
                // One args object is shared by all handlers, so any of them can mark the press as
                // handled.
                var eventArgs = new HardwareBackButtonPressedArgs();

                this.RunOnUiThread(async () =>
                {
                    hardwareNavigation.CallOnHardwareBackButtonPressed(this, eventArgs);
                    if (eventArgs.Handled)
                    {
                        return;
                    }
                    else if (this.app!.NavigationStackCount > 1)
                    {
                        base.OnBackPressed();
                    }
                    else if (this.app!.ShouldExit)
                    {
                        // Awaited inside the UI-thread lambda; base.OnBackPressed runs only when
                        // ShowClosingDialog returns true.
                        if (await this.app!.ShowClosingDialog())
                        {
                            base.OnBackPressed();
                        }
                    }
                    else
                    {
                        this.app!.CloseMenu();
                    }
                });
            }
        }

        // Adapts the app's ILogger to the image loader's IMiniLogger. Until getLogger yields a
        // logger, entries are held in a ConcurrentBag. The first successful resolve replays them,
        // and after that each call goes straight to the logger.
        public class Logger : IMiniLogger
        {
            private readonly Func<ILogger?>? getLogger;
            private ILogger? logger;
            /// <summary>
            /// ConcurrentBag keeps no ordering, so replayed startup messages may come out in a
            /// different order than they were logged.
            /// </summary>
            private ConcurrentBag<(Type Type, string Message, Exception? Exception)> initialMessageQueue = new ConcurrentBag<(Type Type, string Message, Exception? Exception)>();

            public Logger(Func<ILogger?>? getLogger)
            {
                this.getLogger = getLogger;
            }

            private ILogger? GetLogger()
            {
                // Resolution is retried on each call while logger is null; once a logger is found
                // it is cached and not resolved again.
                if (this.logger is null)
                {
                    this.logger = this.getLogger?.Invoke();
                    if (this.logger is not null)
                    {
                        // Replay makes the same calls the direct path below would have made for
                        // each entry kind.
                        foreach (var queuedEntry in this.initialMessageQueue)
                        {
                            switch (queuedEntry.Type)
                            {
                                case Type.Message:
                                    this.logger.LogMessage(queuedEntry.Message, LogEntryLevel.Message);
                                    break;
                                case Type.Exception:
                                    this.logger.LogError(queuedEntry.Message);
                                    this.logger.LogException(queuedEntry.Exception, null, LogEntryLevel.Error);
                                    break;
                                case Type.Error:
                                    this.logger.LogError(queuedEntry.Message);
                                    break;
                            }
                        }
                    }
                }

                return this.logger;
            }

            public void Debug(string message)
            {
                var currentLogger = this.GetLogger();
                if (currentLogger is null)
                {
                    this.initialMessageQueue.Add((Type.Message, message, null));
                    return;
                }

                currentLogger.LogMessage(message, LogEntryLevel.Message);
            }

            public void Error(string errorMessage)
            {
                var currentLogger = this.GetLogger();
                if (currentLogger is null)
                {
                    this.initialMessageQueue.Add((Type.Error, errorMessage, null));
                    return;
                }

                currentLogger.LogError(errorMessage);
            }

            /// <summary>
            /// Logs the message as an error, then the exception with no extra text, the same way
            /// queued exception entries are replayed.
            /// </summary>
            public void Error(string errorMessage, Exception ex)
            {
                var currentLogger = this.GetLogger();
                if (currentLogger is null)
                {
                    this.initialMessageQueue.Add((Type.Exception, errorMessage, ex));
                    return;
                }

                currentLogger.LogError(errorMessage);
                currentLogger.LogException(ex, null, LogEntryLevel.Error);
            }

            /// <summary>
            /// Records which logging method produced a queued entry so the replay can repeat it.
            /// </summary>
            private enum Type
            {
                Message = 0,
                Exception = 1,
                Error = 2,
            }
        }
    }
}
