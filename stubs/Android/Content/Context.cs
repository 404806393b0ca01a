// Stand-in for Mono.Android's Android.Content.Context and ContextWrapper: one device context.
// Every context returns the same system services, resources, assets and package manager, grants
// every permission, and starts activities through ActivityStarter (recorded in DeviceRecorder).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>Access to the device: system services, resources, assets, activities.</summary>
    public abstract partial class Context : Java.Lang.Object
    {
        public const string PowerService = "power";
        public const string ConnectivityService = "connectivity";
        public const string TelephonyService = "phone";
        public const string WindowService = "window";
        public const string NotificationService = "notification";
        public const string SensorService = "sensor";
        public const string LocationService = "location";

        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static readonly Resources resources = new Resources();
        static readonly AssetManager assets = new AssetManager();
        static readonly PackageManager packageManager = new PackageManager();

        /// <summary>
        /// The device's manager for name, made on first use and shared by every context, or null
        /// for a service the device lacks.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    service = CreateSystemService(name);
                    services[name] = service;
                }
                return service;
            }
        }

        static Java.Lang.Object CreateSystemService(string name)
        {
            switch (name)
            {
                case PowerService: return new Android.OS.PowerManager();
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case TelephonyService: return new Android.Telephony.TelephonyManager();
                case WindowService: return new Android.Views.WindowManager();
                case NotificationService: return new NotificationManager();
                case SensorService: return new Android.Hardware.SensorManager();
                case LocationService: return new Android.Locations.LocationManager();
                default: return null;
            }
        }

        public virtual Resources Resources => resources;

        public virtual AssetManager Assets => assets;

        public virtual PackageManager PackageManager => packageManager;

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>Every permission is granted on this device.</summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;

        public virtual void StartActivity(Intent intent)
        {
            ActivityStarter.Start(this, intent, -1);
        }
    }

    /// <summary>A context that hands everything on to the device context.</summary>
    public partial class ContextWrapper : Context
    {
    }
}
