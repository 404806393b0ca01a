/*
 * Gives shared code Android facts about the device: screen-dim control through a wake lock,
 * connection type, internet availability, orientation and build details. The wake lock is created
 * once in the constructor and shared by DisableStandBy and EnableStandBy under a lock. The network
 * checks query the connectivity and telephony services anew on each call.
 */
using Android.Content;
using Android.Hardware.Display;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Firebase;
using Firebase.Iid;
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.Notifications;
using WindowsAzure.Messaging;
using I_DeviceAccess = DalbeNex.Mobile.App.Shared.Interfaces.I_DeviceAccess;
using Application = Android.App.Application;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class DeviceAccess : I_DeviceAccess
    {
        PowerManager.WakeLock wakeLock;
        /// <summary>
        /// Tracks whether the wake lock is held, so repeated standby calls acquire or release it at
        /// most once. Android wake locks are reference counted by default, so unmatched acquires
        /// would keep the lock held.
        /// </summary>
        bool dimIsDisabled;
        object wakeLockAccessLock = new object();
        string deviceName;

        public DeviceAccess()
        {
            var pm = Application.Context.GetSystemService(Context.PowerService) as PowerManager;
            // While the lock is held, the ScreenDim flag keeps the screen on but lets it dim.
            wakeLock = pm.NewWakeLock(WakeLockFlags.ScreenDim, "DoNotDimScreen");
        }

        public void DisableStandBy()
        {
            lock (wakeLockAccessLock)
            {
                if (!dimIsDisabled)
                {
                    wakeLock.Acquire();
                    dimIsDisabled = true;
                }
            }
        }

        public void EnableStandBy()
        {
            lock (wakeLockAccessLock)
            {
                if (dimIsDisabled)
                {
                    wakeLock.Release();
                    dimIsDisabled = false;
                }
            }
        }

        public ConnectionType ResolveCurrentConnectionType()
        {
            var manager = Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;

            if (manager != null)
            {
                var activeConnection = manager.ActiveNetworkInfo;
                // Any connected active network that is not mobile, such as Wi-Fi or Ethernet,
                // counts as WLAN.
                if ((activeConnection != null) && activeConnection.IsConnected && activeConnection.Type != ConnectivityType.Mobile)
                {
                    return ConnectionType.WLAN;
                }
            }

            // Reached when there is no connected active network or it is a mobile connection.
            var telephonyManager = Application.Context.GetSystemService(Context.TelephonyService) as TelephonyManager;

            if (telephonyManager != null)
            {
                // The radio type decides the answer even when nothing is connected: a phone with
                // no network at all and NetworkType.Unknown returns Unknown, not None.
                switch (telephonyManager.NetworkType)
                {
                    case NetworkType.Edge:
                    case NetworkType.Gprs:
                    case NetworkType.Iden:
                    case NetworkType.OneXrtt:
                    case NetworkType.Cdma:
                        {
                            return ConnectionType._2G;
                        }
                    case NetworkType.Lte:
                        {
                            return ConnectionType._4G;
                        }
                    case NetworkType.Umts:
                    case NetworkType.Hsdpa:
                    case NetworkType.Hsupa:
                    case NetworkType.Hspa:
                    case NetworkType.EvdoA:
                    case NetworkType.Evdo0:
                    case NetworkType.EvdoB:
                    case NetworkType.Ehrpd:
                    case NetworkType.Hspap:
                        {
                            return ConnectionType._3G;
                        }
                    // Types not listed here, including newer ones and Unknown, map to Unknown.
                    default:
                        {
                            return ConnectionType.Unknown;
                        }
                }

            }

            // None is returned only when no TelephonyManager is available.
            return ConnectionType.None;
        }

        public string DeviceName
        {
            get
            {
                if (deviceName == null)
                {
                    // Built once and cached; for example, model "ABC1" and device "abc" give
                    // "ABC1_abc".
                    deviceName = $"{Build.Model}_{Build.Device}";
                }
                return deviceName;
            }
        }

        /// <summary>
        /// Always 0 on Android.
        /// </summary>
        public double StatusBarHeight => 0d;

        public string Manufacturer => Build.Manufacturer;

        public string OSVersion => Build.VERSION.Release;

        public bool IsEmulator => Build.Hardware.Contains("goldfish");

        public DeviceOrientation CurrentOrientation
        {
            get
            {
                var windowService = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();

                var defaultDisplay = windowService.DefaultDisplay;

                var currentRotation = defaultDisplay.Rotation;

                // Rotation is measured from the display's natural orientation, so 0 and 180
                // degrees report Portrait.
                if (currentRotation == SurfaceOrientation.Rotation90 || currentRotation == SurfaceOrientation.Rotation270)
                {
                    return DeviceOrientation.Landscape;
                }

                return DeviceOrientation.Portrait;
            }
        }

        /// <summary>
        /// The check runs again on every read, since nothing is cached.
        /// </summary>
        public bool IsInternetAvailable => CheckActiveNetwork();

        private bool CheckActiveNetwork()
        {
            var connectivityManager = Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;

            try
            {
                // On API 21 and later each network's capabilities are examined; older versions use
                // the GetAllNetworkInfo list.
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    // A network counts only when it has internet capability, is available and is
                    // connected, and the first such network returns true.
                    foreach (var network in connectivityManager.GetAllNetworks())
                    {
                        try
                        {
                            var networkCapabilities = connectivityManager.GetNetworkCapabilities(network);
                            if (networkCapabilities == null)
                                continue;
                            bool hasInternetCapability = networkCapabilities.HasCapability(NetCapability.Internet);
                            if (!hasInternetCapability)
                                continue;

                            NetworkInfo activeNetworkInfoForType = connectivityManager.GetNetworkInfo(network);
                            if (activeNetworkInfoForType == null || !activeNetworkInfoForType.IsAvailable)
                                continue;
                            if (activeNetworkInfoForType.IsConnected)
                                return true;
                        }
                        catch (System.Exception e)
                        {
                            // An error on one network is logged, and the loop goes on to the next
                            // network.
                            DebugWriter.WriteError("Unknown exception Occured! " + e.ToString());
                        }
                    }
                }
                else
                {
                    foreach (NetworkInfo networkInfo in connectivityManager.GetAllNetworkInfo())
                    {
                        if (networkInfo != null && networkInfo.IsAvailable && networkInfo.IsConnected)
                            return true;
                    }
                }
                return false;
            }
            catch (System.Exception e)
            {
                // Any other error, such as a null connectivity manager or a missing network-state
                // permission, gives false.
                DebugWriter.WriteError("Unable to get connected state - Check for ACCESS_NETWORK_STATE permission! : " + e.ToString());
                return false;
            }
        }
    }
}
