// Stand-in for Mono.Android's Android.Hardware sensors. The device has an orientation sensor
// (the compass); its listeners are kept, and the host delivers readings with PushValues.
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
        AccuracyHigh = 3,
    }

    /// <summary>A sensor of the device.</summary>
    public sealed class Sensor : Java.Lang.Object
    {
        internal Sensor(SensorType type)
        {
            Type = type;
        }

        public SensorType Type { get; }
    }

    /// <summary>A reading: for the orientation sensor Values[0] is the azimuth in degrees.</summary>
    public class SensorEvent : Java.Lang.Object
    {
        public SensorEvent(Sensor sensor, IList<float> values)
        {
            Sensor = sensor;
            Values = values;
        }

        public Sensor Sensor { get; }

        public IList<float> Values { get; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy);

        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>The sensor service.</summary>
    public class SensorManager : Java.Lang.Object
    {
        readonly Sensor orientation = new Sensor(SensorType.Orientation);
        readonly List<(ISensorEventListener Listener, Sensor Sensor)> listeners = new List<(ISensorEventListener, Sensor)>();

        /// <summary>The device's sensor of that type, or null when it has none.</summary>
        public Sensor GetDefaultSensor(SensorType type) => type == SensorType.Orientation ? orientation : null;

        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs)
        {
            lock (listeners)
            {
                if (!listeners.Contains((listener, sensor)))
                {
                    listeners.Add((listener, sensor));
                }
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

        /// <summary>Hands a reading of the sensor of that type to its listeners (the host's hook).</summary>
        public void PushValues(SensorType type, params float[] values)
        {
            var sensor = GetDefaultSensor(type);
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
