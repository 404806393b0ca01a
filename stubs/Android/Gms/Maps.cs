// Stand-in for Google Maps (Xamarin.GooglePlayServices.Maps). The map draws nothing: it keeps its
// markers, camera, type and settings, and GetMapAsync hands the map over at once.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Maps
{
    /// <summary>Told when a map is ready to use.</summary>
    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    /// <summary>Prepares the maps library; 0 means success.</summary>
    public static class MapsInitializer
    {
        public static int Initialize(Context context) => 0;
    }

    /// <summary>A change of the camera: a target and a zoom level.</summary>
    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        internal LatLng Target { get; }

        internal float Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);
    }

    /// <summary>Which map controls are shown.</summary>
    public sealed class UiSettings : Java.Lang.Object
    {
        public bool MyLocationButtonEnabled { get; set; } = true;

        public bool MapToolbarEnabled { get; set; } = true;
    }

    /// <summary>A map: markers, camera, type and settings.</summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;

        readonly List<Marker> markers = new List<Marker>();
        IOnMapClickListener clickListener;

        internal GoogleMap()
        {
        }

        public interface IOnMapClickListener : IJavaObject
        {
            void OnMapClick(LatLng point);
        }

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        /// <summary>Where the camera looks and its zoom level.</summary>
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        public IList<Marker> Markers
        {
            get { lock (markers) return markers.ToArray(); }
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options.Position, options.Title);
            lock (markers)
            {
                markers.Add(marker);
            }
            return marker;
        }

        /// <summary>Removes all markers.</summary>
        public void Clear()
        {
            lock (markers)
            {
                markers.Clear();
            }
        }

        public void MoveCamera(CameraUpdate update)
        {
            CameraPosition = new CameraPosition(update.Target, update.Zoom);
        }

        /// <summary>Moves the camera (the animation takes no time here).</summary>
        public void AnimateCamera(CameraUpdate update)
        {
            MoveCamera(update);
        }

        public void SetOnMapClickListener(IOnMapClickListener listener)
        {
            clickListener = listener;
        }

        /// <summary>A tap on the map at point (the host's hook).</summary>
        public void PerformClick(LatLng point)
        {
            clickListener?.OnMapClick(point);
        }
    }

    /// <summary>A view that shows a map.</summary>
    public class MapView : ViewGroup
    {
        GoogleMap map;

        public MapView(Context context)
            : base(context)
        {
        }

        public void OnCreate(Bundle savedInstanceState)
        {
            map = new GoogleMap();
        }

        public void OnResume()
        {
        }

        /// <summary>Hands the view's map to the callback (it is ready at once).</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (map == null)
            {
                map = new GoogleMap();
            }
            callback.OnMapReady(map);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    /// <summary>A point on the earth in degrees.</summary>
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    /// <summary>Where the camera looks and its zoom level.</summary>
    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }

        public float Zoom { get; }
    }

    /// <summary>How a new marker looks.</summary>
    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public string Title { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }

    /// <summary>A marker on the map.</summary>
    public sealed class Marker : Java.Lang.Object
    {
        internal Marker(LatLng position, string title)
        {
            Position = position;
            Title = title;
        }

        public LatLng Position { get; }

        public string Title { get; }

        public string Snippet { get; set; }

        public bool IsInfoWindowShown { get; private set; }

        public void ShowInfoWindow()
        {
            IsInfoWindowShown = true;
        }
    }
}
