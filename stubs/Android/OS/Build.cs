// Stand-in for Mono.Android's Android.OS.Build, Environment and PowerManager: this device's
// identity (Android 8.0, API 26), its external storage folder and its wake locks.
using System;
using System.IO;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        O = 26,
    }

    /// <summary>What the device is.</summary>
    public static class Build
    {
        public static string Model { get; } = "StandIn";
        public static string Device { get; } = "standin";
        public static string Manufacturer { get; } = "Stand-in";
        public static string Hardware { get; } = "standin";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; } = BuildVersionCodes.O;
            public static string Release { get; } = "8.0.0";
        }
    }

    /// <summary>The device's storage folders.</summary>
    public static class Environment
    {
        public static string DirectoryPictures { get; } = "Pictures";

        /// <summary>The external storage's root; by default sdcard beside the program.</summary>
        public static string ExternalStorageFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "sdcard");

        /// <summary>The shared folder of a type, e.g. Pictures, on external storage.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(Path.Combine(ExternalStorageFolder, type));
        }
    }

    [Flags]
    public enum WakeLockFlags
    {
        ScreenDim = 6,
    }

    /// <summary>The power service: hands out wake locks that keep the screen on.</summary>
    public class PowerManager : Java.Lang.Object
    {
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag)
        {
            return new WakeLock(tag);
        }

        /// <summary>A reference-counted lock: held while acquired more often than released.</summary>
        public sealed class WakeLock : Java.Lang.Object
        {
            int count;

            internal WakeLock(string tag)
            {
                Tag = tag;
            }

            public string Tag { get; }

            public void Acquire()
            {
                count++;
            }

            /// <summary>Throws when the lock is not held, as Android does ("under-locked").</summary>
            public void Release()
            {
                if (count == 0)
                {
                    throw new InvalidOperationException("WakeLock under-locked " + Tag);
                }
                count--;
            }
        }
    }
}
