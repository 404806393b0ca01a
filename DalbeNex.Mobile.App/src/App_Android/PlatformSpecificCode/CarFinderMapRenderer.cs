/*
 * Hosts a Google map for CarFinderMapView, lets the user mark where the car is parked and tracks
 * the device position. For the first element, the renderer builds the MapView, points the view's
 * two handler delegates at its own methods, asks for the GoogleMap asynchronously and starts
 * location updates on the main thread. OnMapReady sets up the map, draws any car location the view
 * already holds and centres on the fixed fairground coordinates. After that, both taps and the
 * current-position command go through SetCarLocation, which reports each new location back to the
 * view. Location updates stop when the view is detached.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Views;
using DalbeNex.Mobile.App.Frontend.Views;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CarFinderMapRenderer : ViewRenderer<CarFinderMapView, MapView>, IOnMapReadyCallback
    {
        /// <summary>
        /// This stays null until OnMapReady runs. SetCarLocation uses it without a check, so the
        /// handlers must not be used before the map is ready.
        /// </summary>
        GoogleMap googleMap;
        Android.Locations.Location currentLocation;
        LocationManager locationManager;
        const int CameraMoveZoomFactor = 16;
        const double NurembergFairGroundLat = 49.4181049;
        const double NurembergFairGroundLng = 11.1169503;
        /// <summary>
        /// Set by the first location fix after the map is ready. The camera therefore jumps to the
        /// user only once, and later fixes leave the user's panning alone.
        /// </summary>
        bool alreadyMoved = false;
        MapOnLocationListener mapOnLocationListener;

        public CarFinderMapView CarFinderMapView { get; private set; }
        public MapView MapView { get; private set; }

        protected override void OnElementChanged(ElementChangedEventArgs<CarFinderMapView> e)
        {
            base.OnElementChanged(e);

            CarFinderMapView = Element;

            // Setup runs only for the first element; a renderer that gets a new element keeps its
            // map and its handler wiring.
            if (e.OldElement == null)
            {
                MapView = new MapView(Context);

                Bundle mapViewSavedInstanceState = new Bundle();

                if (MapView != null)
                {
                    CarFinderMapView.SetCurrentPositionAsCarLocationHandler = SetCurrentPositionAsCarLocation;
                    CarFinderMapView.SetCarLocationHandler = SetCarLocation;

                    MapView.OnCreate(mapViewSavedInstanceState);

                    // Prepares the Maps classes, such as CameraUpdateFactory, before OnMapReady
                    // uses them.
                    MapsInitializer.Initialize(Context);

                    SetupMap();
                    // MapView takes its lifecycle calls from its host, so OnCreate and OnResume
                    // are forwarded by hand here.
                    MapView.OnResume();

                    // The view must have no parent before SetNativeControl adds it to the
                    // renderer.
                    ViewGroup parentViewGroup = (ViewGroup)MapView.Parent;
                    if (parentViewGroup != null)
                    {
                        parentViewGroup.RemoveView(MapView);
                    }

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        InitLocationManager();
                    });

                    SetNativeControl(MapView);
                }
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // free listener
            StopLocationUpdates();

            base.OnDetachedFromWindow();
        }

        private void SetupMap()
        {
            if (googleMap == null)
            {
                MapView.GetMapAsync(this);
            }
        }

        private void OnMapClickedCallback(LatLng point)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The tapped point becomes the car location with its info window open. The view
                // then checks for car-finder data already stored.
                SetCarLocation(new CarLocation(point.Latitude, point.Longitude), true);
                await CarFinderMapView.CheckForExistingCarFinderDataAsync();
            });
        }

        private void InitLocationManager()
        {
            if (locationManager == null)
            {
                locationManager = Context.GetSystemService(Context.LocationService) as LocationManager;

                if (mapOnLocationListener == null)
                {
                    mapOnLocationListener = new MapOnLocationListener(OnLocationChangedCallback);
                }

                // Without the map location permission no updates are requested. currentLocation
                // then stays null and SetCurrentPositionAsCarLocation does nothing.
                if (DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForMaps))
                {
                    var criteriaForLocationService = new Criteria
                    {
                        PowerRequirement = Power.Low,
                        SpeedRequired = true,
                        AltitudeRequired = false,
                        BearingRequired = false,
                        CostAllowed = false,
                        Accuracy = Accuracy.Fine
                    };

                    // The true argument limits the choice to enabled providers. If no
                    // fine-accuracy provider is enabled, the same criteria are tried again with
                    // coarse accuracy, and if that also finds none, no updates run.
                    var highAccuracyLocationProvider = locationManager.GetBestProvider(criteriaForLocationService, true);

                    if (string.IsNullOrEmpty(highAccuracyLocationProvider))
                    {
                        criteriaForLocationService.Accuracy = Accuracy.Coarse;
                        var lowAccuracyLocationProvider = locationManager.GetBestProvider(criteriaForLocationService, true);

                        if (!string.IsNullOrEmpty(lowAccuracyLocationProvider))
                        {
                            // Updates arrive at most every 500 ms and only after the device has
                            // moved at least 1 metre.
                            locationManager.RequestLocationUpdates(lowAccuracyLocationProvider, 500, 1, mapOnLocationListener);
                        }
                    }
                    else
                    {
                        locationManager.RequestLocationUpdates(highAccuracyLocationProvider, 500, 1, mapOnLocationListener);
                    }
                }
            }
        }

        public void SetCurrentPositionAsCarLocation()
        {
            if (currentLocation != null)
            {
                SetCarLocation(new CarLocation(currentLocation.Latitude, currentLocation.Longitude), true);
            }
        }

        public void SetCarLocation(CarLocation carLocation, bool selectAnnotation)
        {
            // clear markers from previously set locations
            googleMap.Clear();

            var markerOptions = new MarkerOptions();
            markerOptions.SetPosition(new LatLng(carLocation.Latitude, carLocation.Longitude));
            markerOptions.SetTitle(Localization.CarFinderMapPage_Car_Title);
            var marker = googleMap.AddMarker(markerOptions);
            marker.Snippet = Localization.CarFinderMapPage_Car_Subtitle;

            if (selectAnnotation)
            {
                marker.ShowInfoWindow();
            }

            // Every new car location, whether from a tap, the current position, the view's handler
            // or OnMapReady, is passed back to the view.
            CarFinderMapView.DisseminateCarLocationSet(carLocation);
        }

        void OnLocationChangedCallback(Android.Locations.Location location)
        {
            currentLocation = location;

            // Fixes that arrive before the map is ready never move the camera. The first fix after
            // OnMapReady animates from the fairground view to the user at zoom 16.
            if (!alreadyMoved && googleMap != null)
            {
                alreadyMoved = true;
                googleMap.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(location.Latitude, location.Longitude), CameraMoveZoomFactor));
            }

            if (location.HasAccuracy)
            {
                // Accuracy is passed on only when the fix carries one.
                CarFinderMapView.DisseminateLocationAccuracyUpdate(location.Accuracy);
            }
        }

        void StopLocationUpdates()
        {
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(mapOnLocationListener);
                if (googleMap != null)
                {
                    googleMap.MyLocationEnabled = false;
                }
            }
        }


        public void OnMapReady(GoogleMap googleMap)
        {
            this.googleMap = googleMap;
            this.googleMap.MapType = GoogleMap.MapTypeSatellite;
            // The my-location layer shows only while the map location permission is held, and its
            // button and the map toolbar stay hidden.
            this.googleMap.MyLocationEnabled = DependencyService.Get<I_PermissionHandler>().HasPermission(PermissionRequestCodes.LocationRequestForMaps);
            this.googleMap.UiSettings.MyLocationButtonEnabled = false;
            this.googleMap.UiSettings.MapToolbarEnabled = false;
            this.googleMap.SetOnMapClickListener(new MapClickListener(OnMapClickedCallback));

            // A car location set on the view before the map was ready is drawn now, without
            // opening its info window.
            if (CarFinderMapView.CarLocation != null)
            {
                SetCarLocation(CarFinderMapView.CarLocation, false);
            }

            // This runs after the marker is drawn and centres on the fixed coordinates, not on the
            // car.
            googleMap.MoveCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(NurembergFairGroundLat, NurembergFairGroundLng), CameraMoveZoomFactor));
        }
    }

    /// <summary>
    /// The Java.Lang.Object base lets this class be handed to the Java map as a click listener. It
    /// passes each tap to the given delegate.
    /// </summary>
    class MapClickListener : Java.Lang.Object, GoogleMap.IOnMapClickListener
    {
        System.Action<LatLng> callback;

        public MapClickListener(System.Action<LatLng> callback)
        {
            this.callback = callback;
        }

        public void OnMapClick(LatLng point)
        {
            callback?.Invoke(point);
        }
    }

    /// <summary>
    /// Passes only location changes to the delegate; provider and status events are ignored.
    /// </summary>
    class MapOnLocationListener : Java.Lang.Object, ILocationListener
    {
        System.Action<Android.Locations.Location> onLocationChangedCallback;

        public MapOnLocationListener(System.Action<Android.Locations.Location> onLocationChangedCallback)
        {
            this.onLocationChangedCallback = onLocationChangedCallback;
        }

        public void OnLocationChanged(Android.Locations.Location location)
        {
            onLocationChangedCallback?.Invoke(location);
        }

        public void OnProviderDisabled(string provider)
        {
            // not required
        }

        public void OnProviderEnabled(string provider)
        {
            // not required
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
            // not required
        }
    }
}
