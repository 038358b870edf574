// Stands in for Xamarin.Forms' Android platform (what Forms.Init and the activity give Forms): a main thread
// with its own SynchronizationContext, Device.PlatformServices, the system resources in DependencyService and a
// fixed phone screen. Nothing is drawn; the text front end (Screen) reads the pages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    /// <summary>
    /// The UI thread: runs posted work one item at a time, and await continuations of work started on it.
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        private readonly Thread thread;
        private readonly Stopwatch sinceLastWork = Stopwatch.StartNew();
        private int pending;

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Runs on the main thread after each piece of work.</summary>
        public Action AfterWork { get; set; }

        /// <summary>Called with what the work on the main thread throws (on a device the app would crash).</summary>
        public event Action<Exception> Error;

        public bool IsCurrent => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref pending);
            queue.Add((d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
                d(state);
            else
                Invoke(() => d(state));
        }

        public void Invoke(Action action) => Invoke(() => { action(); return true; });

        /// <summary>Runs the function on the main thread and waits for its result.</summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsCurrent)
                return function();
            var result = new TaskCompletionSource<T>();
            Post(_ =>
            {
                try
                {
                    result.SetResult(function());
                }
                catch (Exception e)
                {
                    result.SetException(e);
                }
            }, null);
            return result.Task.GetAwaiter().GetResult();
        }

        /// <summary>Waits until no work has been queued or run for the quiet time (at most the timeout).</summary>
        public void WaitIdle(TimeSpan quiet, TimeSpan timeout)
        {
            var waited = Stopwatch.StartNew();
            while (waited.Elapsed < timeout && (Volatile.Read(ref pending) > 0 || sinceLastWork.Elapsed < quiet))
                Thread.Sleep(20);
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    Error?.Invoke(e);
                }
                finally
                {
                    try
                    {
                        AfterWork?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Error?.Invoke(e);
                    }
                    sinceLastWork.Restart();
                    Interlocked.Decrement(ref pending);
                }
            }
        }
    }

    /// <summary>
    /// What a platform gives Xamarin.Forms, answered for a phone (Android) without a screen.
    /// </summary>
    public class HeadlessPlatformServices : IPlatformServices
    {
        private readonly MainThread mainThread;
        private readonly ConcurrentDictionary<Timer, bool> timers = new ConcurrentDictionary<Timer, bool>();

        public HeadlessPlatformServices(MainThread mainThread)
        {
            this.mainThread = mainThread;
        }

        public bool IsInvokeRequired => !mainThread.IsCurrent;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => mainThread.Post(_ => action(), null);

        public Ticker CreateTicker() => new HeadlessTicker(mainThread);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        /// <summary>Android's sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
                return new MemoryStream(await client.GetByteArrayAsync(uri, cancellationToken));
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on this host.");

        public void OpenUriAction(Uri uri) => Console.WriteLine("[device] opens " + uri);

        /// <summary>Runs the callback on the main thread after each interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => mainThread.Post(__ =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                {
                    timer.Dispose();
                    timers.TryRemove(timer, out var removed);
                }
            }, null));
            // Kept, as a timer nothing refers to would be collected.
            timers[timer] = true;
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => Console.WriteLine("[device] the app quits");

        /// <summary>With nothing drawn, every native view measures as one line of text.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(Math.Min(widthConstraint, Screen.Width), 20));
    }

    /// <summary>The animation clock: 60 frames a second on the main thread while animations run.</summary>
    public class HeadlessTicker : Ticker
    {
        private readonly MainThread mainThread;
        private Timer timer;

        public HeadlessTicker(MainThread mainThread)
        {
            this.mainThread = mainThread;
        }

        protected override void EnableTimer() =>
            timer = new Timer(_ => mainThread.Post(__ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer() => timer?.Dispose();
    }

    /// <summary>The platform's text styles (Device.Styles).</summary>
    public class HeadlessSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                resources[key] = new Style(typeof(Label));
            return resources;
        }
    }

    public class HeadlessDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(Screen.Width * ScalingFactor, Screen.Height * ScalingFactor);

        public override Size ScaledScreenSize => new Size(Screen.Width, Screen.Height);

        public override double ScalingFactor => 3;
    }

    public static class Headless
    {
        /// <summary>What Forms.Init does on a device: the platform services, the idiom and the system resources.</summary>
        public static void Init(MainThread mainThread)
        {
            Device.PlatformServices = new HeadlessPlatformServices(mainThread);
            Device.Info = new HeadlessDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
        }

        /// <summary>
        /// What loading an application on a device does for its elements: each is marked as having a platform
        /// (so alerts are sent and layouts measure).
        /// </summary>
        public static void Load(Application application, MainThread mainThread)
        {
            application.DescendantAdded += (sender, e) => Enable(e.Element);
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && application.MainPage != null)
                    Enable(application.MainPage);
            };
            Enable(application.MainPage);
            // As a device's renderers do: the pages that come into view appear, those covered disappear.
            var shown = new List<Page>();
            mainThread.AfterWork = () =>
            {
                var pages = Application.Current == application ? Screen.InView(application) : new List<Page>();
                if (pages.SequenceEqual(shown))
                    return;
                var left = shown.Except(pages).Reverse().ToList();
                shown = pages;
                left.ForEach(page => page.SendDisappearing());
                pages.ForEach(page => page.SendAppearing());
            };
        }

        public static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            if (element is WebView webView)
                WebEditor.Attach(webView);
            foreach (var child in ((IElementController)element)?.LogicalChildren ?? Enumerable.Empty<Element>())
                Enable(child);
        }
    }
}
