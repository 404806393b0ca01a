// Stand-in for Google Maps (Xamarin.GooglePlayServices.Maps). The map draws nothing: it keeps its
// type, settings and click listener, and GetMapAsync hands the map over at once; a host taps the
// map at a point with MapView.Tap.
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
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate();
    }

    /// <summary>Which map controls are shown.</summary>
    public sealed class UiSettings : Java.Lang.Object
    {
        public bool MyLocationButtonEnabled { get; set; } = true;

        public bool MapToolbarEnabled { get; set; } = true;
    }

    /// <summary>A map: type, settings and click listener; markers and camera are not kept.</summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;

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

        public Marker AddMarker(MarkerOptions options)
        {
            return new Marker();
        }

        /// <summary>Removes all markers.</summary>
        public void Clear()
        {
        }

        public void MoveCamera(CameraUpdate update)
        {
        }

        /// <summary>Moves the camera (the animation takes no time here).</summary>
        public void AnimateCamera(CameraUpdate update)
        {
        }

        public void SetOnMapClickListener(IOnMapClickListener listener)
        {
            clickListener = listener;
        }

        internal void Click(LatLng point)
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

        /// <summary>A tap on the map at the point: the map's click listener gets it (the host's hook).</summary>
        public void Tap(LatLng point)
        {
            map?.Click(point);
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

    /// <summary>How a new marker looks.</summary>
    public sealed class MarkerOptions : Java.Lang.Object
    {
        public MarkerOptions SetPosition(LatLng position)
        {
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            return this;
        }
    }

    /// <summary>A marker on the map.</summary>
    public sealed class Marker : Java.Lang.Object
    {
        internal Marker()
        {
        }

        public string Snippet { get; set; }

        public void ShowInfoWindow()
        {
        }
    }
}
