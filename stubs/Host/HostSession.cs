// Stands in for the Android host's activity (002 MainActivity): starts the app as OnCreate does and passes it the
// back key (OnBackPressed), app links (OnNewIntent), sleep and resume; the Screen shows its pages and takes the
// user's input. Tests drive it in-process like the console does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garmedor.Acmp.App;
using Garmedor.Xamarin.DeviceServices;
using Garmedor.Xamarin.Events;
using Xamarin.Forms;

namespace Host
{
    public class HostSession
    {
        private static readonly Lazy<MainThread> mainThread = new Lazy<MainThread>(() =>
        {
            var thread = new MainThread();
            Headless.Init(thread);
            thread.Error += error =>
            {
                current?.Errors.Add(error);
                Console.WriteLine("[error] " + error);
            };
            return thread;
        });

        private static HostSession current;
        private Screen screen;

        /// <summary>The data folder: --data, else GARMEDOR_DATA, else ~/.garmedor.</summary>
        public static string DefaultDataFolder => Environment.GetEnvironmentVariable("GARMEDOR_DATA")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".garmedor");

        public static MainThread MainThread => mainThread.Value;

        public App App { get; private set; }

        /// <summary>Set when the back key has closed the app.</summary>
        public bool Closed { get; private set; }

        /// <summary>What the app threw on the main thread (on a device it would crash).</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        /// <summary>
        /// Starts the app on its data folder, with a link (acmp:...) as the intent that launched it.
        /// </summary>
        public void Start(string dataFolder, string url = null)
        {
            // A phone gives the app a private folder as its home (its documents: certificates, logs) and keeps
            // the device's preferences and files there (Xamarin.Essentials.Platform.Init).
            dataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(Path.Combine(dataFolder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", dataFolder);
            Xamarin.Essentials.StandIn.DataFolder = Path.Combine(dataFolder, "device");
            current = this;
            MainThread.Invoke(() =>
            {
                screen = new Screen();
                App = new App(new HostInitializer(), url);
                Headless.Load(App, MainThread);
                App.SendStart();
            });
        }

        /// <summary>Waits until the app has done what it started, then gives the page shown.</summary>
        public string Render()
        {
            MainThread.WaitIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(30));
            return Show() + (Closed ? "(the app is closed)\n" : "");
        }

        /// <summary>Waits until the page shown holds the text, and gives it.</summary>
        public string WaitFor(string text, int seconds = 20)
        {
            var page = Render();
            for (var waited = 0; !page.Contains(text) && waited < seconds * 10; waited++)
            {
                Thread.Sleep(100);
                page = Show();
            }
            return page.Contains(text) ? page : throw new TimeoutException($"'{text}' did not show; the screen is:\n{page}");
        }

        private string Show()
        {
            try
            {
                return MainThread.Invoke(() => screen.Render(App));
            }
            catch (Exception e)
            {
                return "! the page cannot be shown: " + e + "\n";
            }
        }

        /// <summary>
        /// Runs a command (type N text, tap N, pick N choice, answer X, back, open URL, sleep, resume, scan TEXT)
        /// and gives the page shown then.
        /// </summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            var numberAndText = rest.Split(' ', 2);
            int Number() => int.TryParse(numberAndText[0], out var number) ? number : throw new ArgumentException("A number is missing.");
            string Text() => numberAndText.Length > 1 ? numberAndText[1] : "";
            try
            {
                MainThread.Invoke(() =>
                {
                    switch (words[0])
                    {
                        case "type":
                        case "pick":
                            screen.Type(Number(), Text());
                            break;
                        case "tap":
                            screen.Tap(Number());
                            break;
                        case "answer":
                            screen.Answer(rest);
                            break;
                        case "back":
                            if (!screen.Dismiss())
                                Back();
                            break;
                        case "open":
                            // As the activity's OnNewIntent: the app takes a link only while signed in.
                            Console.WriteLine(App.HandleOpenUrlFromBackground(rest) ? "[device] the app takes the link" : "[device] the app ignores the link");
                            break;
                        case "sleep":
                            App.SendSleep();
                            break;
                        case "resume":
                            App.SendResume();
                            break;
                        case "scan":
                            screen.Scan(App, rest);
                            break;
                        default:
                            throw new ArgumentException("Commands: type N text, tap N, pick N choice, answer X, back, open acmp://..., sleep, resume, scan TEXT, quit");
                    }
                });
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                return "! " + e.Message + "\n" + Render();
            }
            catch (Exception e)
            {
                // What the app throws at once (on a device it would crash).
                Errors.Add(e);
                return "[error] " + e + "\n" + Render();
            }
            return Render();
        }

        /// <summary>The back key as MainActivity.OnBackPressed handles it.</summary>
        private async void Back()
        {
            var hardwareNavigation = (IHardwareNavigation)App.Container.Resolve(typeof(IHardwareNavigation));
            var args = new HardwareBackButtonPressedArgs();
            hardwareNavigation.CallOnHardwareBackButtonPressed(this, args);
            if (args.Handled)
                return;
            if (App.NavigationStackCount > 1)
                SystemBack();
            else if (App.ShouldExit)
            {
                if (await App.ShowClosingDialog())
                    SystemBack();
            }
            else
                App.CloseMenu();
        }

        /// <summary>
        /// The back key as Forms' activity handles it: the modal page on top goes, else the main page takes it
        /// (a navigation page goes back a page); when nothing does, the activity finishes.
        /// </summary>
        private void SystemBack()
        {
            var navigation = App.MainPage.Navigation;
            if (navigation.ModalStack.LastOrDefault() is Page modal)
            {
                if (!modal.SendBackButtonPressed())
                    navigation.PopModalAsync();
            }
            else if (!App.MainPage.SendBackButtonPressed())
            {
                App.SendSleep();
                Closed = true;
            }
        }
    }
}
