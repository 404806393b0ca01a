// Stand-in for Mono.Android's Android.Hardware sensors. The device has an orientation sensor
// (the compass); the sensor service keeps its listeners, and the host delivers a reading with
// InjectSensorData, as Android's sensor data injection does.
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
        internal SensorEvent(Sensor sensor, float[] values)
        {
            Sensor = sensor;
            Values = values;
        }

        public Sensor Sensor { get; }

        public IList<float> Values { get; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>The sensor service.</summary>
    public class SensorManager : Java.Lang.Object
    {
        readonly Sensor orientation = new Sensor();
        readonly List<(ISensorEventListener Listener, Sensor Sensor)> listeners = new List<(ISensorEventListener, Sensor)>();

        /// <summary>The device's sensor of that type, or null when it has none.</summary>
        public Sensor GetDefaultSensor(SensorType type) => type == SensorType.Orientation ? orientation : null;

        /// <summary>Registers the listener for the sensor's readings (once per sensor).</summary>
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            lock (listeners)
            {
                listeners.Remove((listener, sensor));
                listeners.Add((listener, sensor));
            }
            return true;
        }

        public void UnregisterListener(ISensorEventListener listener, Sensor sensor)
        {
            lock (listeners)
            {
                listeners.Remove((listener, sensor));
            }
        }

        /// <summary>Delivers a reading of the sensor to its listeners (the host's hook).</summary>
        public void InjectSensorData(Sensor sensor, float[] values)
        {
            List<ISensorEventListener> targets;
            lock (listeners)
            {
                targets = listeners.FindAll(l => l.Sensor == sensor).ConvertAll(l => l.Listener);
            }
            foreach (var listener in targets)
            {
                listener.OnSensorChanged(new SensorEvent(sensor, values));
            }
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
