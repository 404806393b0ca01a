namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Frontend.Views;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using Xamarin.Forms;

    /// <summary>
    /// The car finder: marks the car on the map once the position is precise enough and leads to
    /// the note and photos of the parked car.
    /// </summary>
    public class CarFinderVM : ViewModelBase
    {
        /// <summary>
        /// A fix within this many metres is precise enough to mark the car
        /// </summary>
        private const float PreciseAccuracyMeters = 20;

        private CarFinderMapView mapView;
        private bool isLocationAccuracyPrecise;

        /// <summary>
        /// Initializes a new instance of the <see cref="CarFinderVM"/> class. The photos need the
        /// storage permission; the map's position needs the location permission.
        /// </summary>
        public CarFinderVM()
        {
            SetPositionCommand = new Command(() => mapView?.SetCurrentPositionAsCarLocationHandler?.Invoke());
            OpenPhotosCommand = new Command(() => PseudoPageFrame.ChangeAppState(NavigationTarget.CarFinderNote, new AppStateInformation()));
            CarFinderPhotoManager.CarFinderPhotoManagerInitialized += (s, e) => OnPropertyChanged(nameof(IsPhotosEnabled));

            var permissions = DependencyService.Get<I_PermissionHandler>();
            permissions.CheckPermission(PermissionRequestCodes.LocationRequestForMaps);
            if (permissions.HasPermission(PermissionRequestCodes.ReadStorageRequest) && permissions.HasPermission(PermissionRequestCodes.WriteStorageRequest))
            {
                CarFinderPhotoManager.Initialize(DependencyService.Get<I_FolderResolver>().PhotoTargetFolder);
            }
            else
            {
                // The head initializes the photos once the permission is granted.
                permissions.CheckPermission(PermissionRequestCodes.WriteStorageRequest);
            }
        }

        public ICommand SetPositionCommand { get; }

        public ICommand OpenPhotosCommand { get; }

        /// <summary>
        /// Gets a value indicating whether the current position is precise enough to mark the car
        /// </summary>
        public bool IsLocationAccuracyPrecise
        {
            get => isLocationAccuracyPrecise;
            private set => SetProperty(ref isLocationAccuracyPrecise, value);
        }

        /// <summary>
        /// Gets a value indicating whether photos can be kept (the storage is granted)
        /// </summary>
        public bool IsPhotosEnabled => CarFinderPhotoManager.IsInitialized;

        /// <summary>
        /// Gets the icon of the note and photos: filled when there are some
        /// </summary>
        public ImageSource CarFinderNoteIconSource => HasNoteOrPhotos ? "IconDark_NoteFilled.png" : "IconDark_Note.png";

        /// <summary>
        /// Gets the text that leads to the note and photos
        /// </summary>
        public string CarFinderNoteText => HasNoteOrPhotos ? Localization.CarFinderMapPage_ShowNotePhotos : Localization.CarFinderMapPage_AddNotePhotos;

        private static bool HasNoteOrPhotos => !string.IsNullOrEmpty(UserSettingsAccess.Shared.CarFinderDescriptionText)
            || (CarFinderPhotoManager.IsInitialized && CarFinderPhotoManager.Shared.AnyPhotoExists());

        /// <summary>
        /// Listens to the map the car is marked on
        /// </summary>
        /// <param name="view">The map view</param>
        public void SetMapView(CarFinderMapView view)
        {
            mapView = view;
            mapView.LocationAccuracyUpdated += (s, meters) => IsLocationAccuracyPrecise = meters <= PreciseAccuracyMeters;
            mapView.ExistingCarFinderDataFound += OnExistingCarFinderDataFound;
        }

        /// <summary>
        /// Shows whether a note or photos exist now
        /// </summary>
        public void RefreshNoteState()
        {
            OnPropertyChanged(nameof(CarFinderNoteIconSource));
            OnPropertyChanged(nameof(CarFinderNoteText));
        }

        /// <summary>
        /// The car was marked anew while a note or photos of the last position exist: asks whether
        /// to delete them
        /// </summary>
        private async void OnExistingCarFinderDataFound(object sender, EventArgs e)
        {
            if (await Application.Current.MainPage.DisplayAlert(null, Localization.CarFinderMapPage_DeleteNotePhotosQuestion, Localization.Yes, Localization.No))
            {
                UserSettingsAccess.Shared.CarFinderDescriptionText = null;
                UserSettingsAccess.Save(UserSettingsAccess.Shared);
                if (CarFinderPhotoManager.IsInitialized)
                {
                    CarFinderPhotoManager.Shared.DeleteAllPhotos();
                }

                RefreshNoteState();
            }
        }
    }
}
