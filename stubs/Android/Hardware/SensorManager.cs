// Stand-in for Mono.Android's Android.Hardware sensors. The device has an orientation sensor
// (the compass), which delivers no readings.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public enum SensorType
    {
        Orientation = 3,
    }

    public enum SensorDelay
    {
        Normal = 3,
    }

    public enum SensorStatus
    {
    }

    /// <summary>A sensor of the device.</summary>
    public sealed class Sensor : Java.Lang.Object
    {
        internal Sensor()
        {
        }
    }

    /// <summary>A reading: for the orientation sensor Values[0] is the azimuth in degrees.</summary>
    public class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; }

        public IList<float> Values { get; }
    }

    public interface ISensorEventListener : IJavaObject
    {
    }

    /// <summary>The sensor service.</summary>
    public class SensorManager : Java.Lang.Object
    {
        readonly Sensor orientation = new Sensor();

        /// <summary>The device's sensor of that type, or null when it has none.</summary>
        public Sensor GetDefaultSensor(SensorType type) => type == SensorType.Orientation ? orientation : null;

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener, Sensor sensor)
        {
        }
    }
}

namespace Android.Hardware.Display
{
    /// <summary>The display service; the app names only its namespace.</summary>
    public class DisplayManager : Java.Lang.Object
    {
    }
}
