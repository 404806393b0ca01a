// Stand-in for Mono.Android's Android.Content.PM: the package manager with the device's
// features, permission results and the activity configuration enums.
using System;
using System.Collections.Generic;

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    /// <summary>What the device offers.</summary>
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureSensorCompass = "android.hardware.sensor.compass";

        /// <summary>The device's features: it has a compass.</summary>
        static readonly HashSet<string> features = new HashSet<string> { FeatureSensorCompass };

        public bool HasSystemFeature(string name) => features.Contains(name);
    }
}
