namespace DalbeNex.Mobile.App.Frontend.Views
{
    using System;
    using System.Threading.Tasks;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using Xamarin.Forms;

    /// <summary>
    /// A position on the map
    /// </summary>
    public class CarLocation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarLocation"/> class
        /// </summary>
        public CarLocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    /// <summary>
    /// The map the car's position is marked on; the platform renderer draws it and reports back.
    /// </summary>
    public class CarFinderMapView : View
    {
        /// <summary>
        /// Raised with the accuracy of the current position in metres
        /// </summary>
        public event EventHandler<float> LocationAccuracyUpdated;

        /// <summary>
        /// Raised after a tap marked the car while a note or photos of the last position exist
        /// </summary>
        public event EventHandler ExistingCarFinderDataFound;

        /// <summary>
        /// Gets or sets the marked position of the car
        /// </summary>
        public CarLocation CarLocation { get; set; }

        /// <summary>
        /// Gets or sets what marks the current position as the car's (set by the renderer)
        /// </summary>
        public Action SetCurrentPositionAsCarLocationHandler { get; set; }

        /// <summary>
        /// Gets or sets what marks a position as the car's (set by the renderer)
        /// </summary>
        public Action<CarLocation, bool> SetCarLocationHandler { get; set; }

        /// <summary>
        /// Tells when a note or photos of an earlier position exist
        /// </summary>
        public Task CheckForExistingCarFinderDataAsync()
        {
            if (!string.IsNullOrEmpty(UserSettingsAccess.Shared.CarFinderDescriptionText)
                || (CarFinderPhotoManager.IsInitialized && CarFinderPhotoManager.Shared.AnyPhotoExists()))
            {
                ExistingCarFinderDataFound?.Invoke(this, EventArgs.Empty);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The renderer marked the car: the position is kept in the user settings
        /// </summary>
        public void DisseminateCarLocationSet(CarLocation carLocation)
        {
            CarLocation = carLocation;
            UserSettingsAccess.Shared.CarLocationLatitude = carLocation.Latitude;
            UserSettingsAccess.Shared.CarLocationLongitude = carLocation.Longitude;
            UserSettingsAccess.Save(UserSettingsAccess.Shared);
        }

        /// <summary>
        /// The renderer has a new accuracy of the current position
        /// </summary>
        public void DisseminateLocationAccuracyUpdate(float meters)
        {
            LocationAccuracyUpdated?.Invoke(this, meters);
        }
    }
}
