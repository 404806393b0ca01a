// Stand-in for Mono.Android's Android.App.Activity, ActionBar, Service, Application and the
// manifest attributes. The lifecycle methods are called through the Perform* drivers, by
// ActivityStarter or by the host that plays the device.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    /// <summary>Result code handed to OnActivityResult.</summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    /// <summary>A screen of the app.</summary>
    public partial class Activity : ContextWrapper
    {
        Intent intent;

        /// <summary>The intent that started the activity; an empty one for an activity started without.</summary>
        public Intent Intent
        {
            get => intent ?? (intent = new Intent());
            set => intent = value;
        }

        public ActionBar ActionBar { get; } = new ActionBar();

        public ScreenOrientation RequestedOrientation { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>By default the back key closes the activity.</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Runs the action on the main thread: at once when already on it, else queued.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>Every permission is granted, so the answer comes back at once, all granted.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = CheckSelfPermission(permissions[i]);
            }
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityStarter.Start(this, intent, requestCode);
        }

        public virtual void Finish()
        {
            ActivityStarter.Remove(this);
        }

        #region Lifecycle drivers (called by ActivityStarter or the host)

        /// <summary>Runs OnCreate; the activity counts as running from then on.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            ActivityStarter.Add(this);
            OnCreate(savedInstanceState);
        }

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        /// <summary>Hands the result of an activity started with StartActivityForResult back, e.g. a photo taken.</summary>
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        #endregion
    }

    /// <summary>The bar at the top of an activity.</summary>
    public class ActionBar : Java.Lang.Object
    {
        public void Hide()
        {
        }
    }

    /// <summary>A background component such as the push services.</summary>
    public partial class Service : ContextWrapper
    {
    }

    /// <summary>The app process; Context is the application context.</summary>
    public partial class Application : ContextWrapper
    {
        static readonly Application context = new Application();

        public static Context Context => context;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }
}
