// Stand-in for Xamarin.Forms.Platform.Android: the platform services that Xamarin.Forms core
// needs (the main thread, timers, named sizes, hashes, URIs), the device info and the system
// resources. The main thread is a queue that a host runs; nothing draws.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The app's main thread, which Android runs as a looper. Once a host has called
    /// <see cref="Attach"/> on its thread, posted actions (BeginInvokeOnMainThread, timer ticks,
    /// awaits that started on the main thread) wait in a queue until the host runs them with
    /// <see cref="RunPending"/> or <see cref="RunUntil"/>. Before that, posted actions run at once on
    /// the posting thread.
    /// </summary>
    public static class MainLoop
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static Thread mainThread;

        /// <summary>True on the main thread, and on every thread while no host runs the loop.</summary>
        public static bool IsMainThread => mainThread == null || mainThread == Thread.CurrentThread;

        /// <summary>Makes the calling thread the main thread, with a synchronization context that posts to the loop.</summary>
        public static void Attach()
        {
            mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new MainLoopSynchronizationContext());
        }

        /// <summary>Queues the action, or runs it at once while no host runs the loop.</summary>
        public static void Post(Action action)
        {
            if (mainThread == null)
            {
                action();
                return;
            }
            queue.Add(action);
        }

        /// <summary>Runs the waiting actions, and those they post, until the queue is empty; returns how many ran.</summary>
        public static int RunPending()
        {
            CheckThread();
            var count = 0;
            while (queue.TryTake(out var action))
            {
                action();
                count++;
            }
            return count;
        }

        /// <summary>Runs actions as they come until the condition holds; false when the timeout passes first.</summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            CheckThread();
            var deadline = DateTime.UtcNow + timeout;
            while (!condition())
            {
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero)
                {
                    return false;
                }
                if (queue.TryTake(out var action, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50)))
                {
                    action();
                }
            }
            return true;
        }

        private static void CheckThread()
        {
            if (mainThread == null)
            {
                Attach();
            }
            else if (mainThread != Thread.CurrentThread)
            {
                throw new InvalidOperationException("The main loop runs only on the thread that attached it.");
            }
        }

        private sealed class MainLoopSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLoop.Post(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>The Xamarin.Forms platform services of this device.</summary>
    public class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HashSet<Timer> timers = new HashSet<Timer>();
        private static readonly List<Uri> openedUris = new List<Uri>();
        private readonly global::Android.Content.Context context;

        public AndroidPlatformServices(global::Android.Content.Context context)
        {
            this.context = context;
        }

        /// <summary>The URIs the app handed to the system to open (browser, phone, mail), oldest first.</summary>
        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (openedUris)
                {
                    return openedUris.ToArray();
                }
            }
        }

        public bool IsInvokeRequired => !MainLoop.IsMainThread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        /// <summary>Text sizes in sp, after the Material type scale.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Medium:
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Title:
                    return 20;
                case NamedSize.Header:
                    return 24;
                case NamedSize.Body:
                case NamedSize.Default:
                    return 14;
                default:
                    throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        /// <summary>Android has no named system colours.</summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                var stream = new MemoryStream();
                await response.Content.CopyToAsync(stream).ConfigureAwait(false);
                stream.Position = 0;
                return stream;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorageFile(Path.Combine(Path.GetTempPath(), "forms-isolated-storage"));

        /// <summary>No other app exists to open the URI; it is recorded in <see cref="OpenedUris"/>.</summary>
        public void OpenUriAction(Uri uri)
        {
            lock (openedUris)
            {
                openedUris.Add(uri);
            }
        }

        /// <summary>Calls the callback on the main thread after each interval until it returns false.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainLoop.Post(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    lock (timers)
                    {
                        timers.Remove(timer);
                    }
                    timer.Dispose();
                }
            }));
            lock (timers)
            {
                // Held here so the timer is not collected while it runs.
                timers.Add(timer);
            }
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>Closes the activity.</summary>
        public void QuitApplication() => (context as global::Android.App.Activity)?.Finish();

        /// <summary>Native views draw nothing, so they have no size of their own.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        /// <summary>Drives animations about 60 times a second on the main thread.</summary>
        private sealed class AndroidTicker : Ticker
        {
            private Timer timer;

            protected override void EnableTimer()
            {
                timer = new Timer(_ => MainLoop.Post(() => SendSignals(-1)), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }

        /// <summary>The app's store, a folder.</summary>
        private sealed class FolderStorageFile : IIsolatedStorageFile
        {
            private readonly string root;

            public FolderStorageFile(string root)
            {
                this.root = root;
                Directory.CreateDirectory(root);
            }

            private string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
                => Task.FromResult<Stream>(File.Open(Full(path), mode, access));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
                => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }

    /// <summary>Screen size and density, read from the context's display metrics.</summary>
    public class AndroidDeviceInfo : DeviceInfo
    {
        private readonly global::Android.Util.DisplayMetrics metrics;

        public AndroidDeviceInfo(global::Android.Content.Context context)
        {
            metrics = context.Resources.DisplayMetrics;
            CurrentOrientation = metrics.HeightPixels >= metrics.WidthPixels ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
        }

        public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(metrics.WidthPixels / ScalingFactor, metrics.HeightPixels / ScalingFactor);

        public override double ScalingFactor => metrics.Density > 0 ? metrics.Density : 1;
    }

    /// <summary>The system resources (device styles); the app uses none, so the dictionary is empty.</summary>
    public class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
