namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using Xamarin.Forms;

    /// <summary>
    /// The note and the two photos of the parked car; the note is kept in the user settings, the
    /// photos by the <see cref="CarFinderPhotoManager"/>.
    /// </summary>
    public class CarFinderNoteVM : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarFinderNoteVM"/> class
        /// </summary>
        public CarFinderNoteVM()
        {
            DeleteNoteCommand = new Command(() => Note = null);
            DeletePhotosCommand = new Command(() =>
            {
                CarFinderPhotoManager.Shared.DeleteAllPhotos();
                RefreshPhotos();
            });
            TakePhoto1Command = new Command(() => TakePhoto(0));
            TakePhoto2Command = new Command(() => TakePhoto(1));
        }

        public ICommand DeleteNoteCommand { get; }

        public ICommand DeletePhotosCommand { get; }

        public ICommand TakePhoto1Command { get; }

        public ICommand TakePhoto2Command { get; }

        /// <summary>
        /// Gets or sets the note; it is kept at once
        /// </summary>
        public string Note
        {
            get => UserSettingsAccess.Shared.CarFinderDescriptionText;
            set
            {
                if (value == Note)
                {
                    return;
                }

                UserSettingsAccess.Shared.CarFinderDescriptionText = value;
                UserSettingsAccess.Save(UserSettingsAccess.Shared);
                OnPropertyChanged();
            }
        }

        public string NotePlaceholder => Localization.CarFinderPhotoPage_NotePlaceholder;

        public bool Photo1Exists => CarFinderPhotoManager.IsInitialized && CarFinderPhotoManager.Shared.PhotoFileExists(0);

        public bool IsPhoto2Empty => !CarFinderPhotoManager.IsInitialized || !CarFinderPhotoManager.Shared.PhotoFileExists(1);

        public ImageSource Photo1 => CarFinderPhotoManager.IsInitialized ? CarFinderPhotoManager.Shared.LoadPhoto(0) : null;

        public ImageSource Photo2 => CarFinderPhotoManager.IsInitialized ? CarFinderPhotoManager.Shared.LoadPhoto(1) : null;

        /// <summary>
        /// Opens the camera, which writes the photo to the file of the index
        /// </summary>
        private void TakePhoto(int index)
        {
            DependencyService.Get<I_CameraPresenter>().PresentCameraApp(CarFinderPhotoManager.Shared.PhotoFilePath(index), path => RefreshPhotos());
        }

        private void RefreshPhotos()
        {
            OnPropertyChanged(nameof(Photo1Exists));
            OnPropertyChanged(nameof(IsPhoto2Empty));
            OnPropertyChanged(nameof(Photo1));
            OnPropertyChanged(nameof(Photo2));
        }
    }
}
