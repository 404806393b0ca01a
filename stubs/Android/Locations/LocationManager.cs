// Stand-in for Mono.Android's Android.Locations. The device has a "gps" (fine) and a "network"
// (coarse) provider; the location service keeps its listeners, and the host delivers a fix with
// SetTestProviderLocation, as Android's mock locations do.
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public enum Accuracy
    {
        Fine = 1,
        Coarse = 2,
    }

    public enum Power
    {
        Low = 1,
    }

    public enum Availability
    {
    }

    /// <summary>What a location provider must offer.</summary>
    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
        public bool SpeedRequired { get; set; }
        public bool AltitudeRequired { get; set; }
        public bool BearingRequired { get; set; }
        public bool CostAllowed { get; set; }
    }

    /// <summary>A position fix.</summary>
    public class Location : Java.Lang.Object
    {
        float accuracy;

        public Location(string provider)
        {
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>The radius in metres; setting it marks the fix as having one.</summary>
        public float Accuracy
        {
            get => accuracy;
            set
            {
                accuracy = value;
                HasAccuracy = true;
            }
        }

        public bool HasAccuracy { get; private set; }
    }

    public interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
    }

    /// <summary>The location service.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        readonly List<(ILocationListener Listener, string Provider)> listeners = new List<(ILocationListener, string)>();

        /// <summary>gps for fine accuracy, network otherwise; both are enabled.</summary>
        public string GetBestProvider(Criteria criteria, bool enabledOnly)
        {
            return criteria.Accuracy == Accuracy.Fine ? GpsProvider : NetworkProvider;
        }

        /// <summary>Registers the listener for the provider's fixes (a listener has one registration).</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (listeners)
            {
                listeners.RemoveAll(l => l.Listener == listener);
                listeners.Add((listener, provider));
            }
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners)
            {
                listeners.RemoveAll(l => l.Listener == listener);
            }
        }

        /// <summary>Delivers a fix of the provider to its listeners (the host's hook).</summary>
        public void SetTestProviderLocation(string provider, Location location)
        {
            List<ILocationListener> targets;
            lock (listeners)
            {
                targets = listeners.FindAll(l => l.Provider == provider).ConvertAll(l => l.Listener);
            }
            foreach (var listener in targets)
            {
                listener.OnLocationChanged(location);
            }
        }
    }
}
