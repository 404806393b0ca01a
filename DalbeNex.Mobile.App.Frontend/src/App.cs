// The fragments' XAML is compiled at build time.
[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace DalbeNex.Mobile.App.Frontend
{
    using System;
    using System.Globalization;
    using System.Linq;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Shared.Beacons;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.Interfaces;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.App.Shared.Reporting;
    using Microsoft.AppCenter.Analytics;
    using Xamarin.Forms;

    /// <summary>
    /// The application: starts the data layer in the current language and shows the
    /// <see cref="PseudoPageFrame"/> with the start page.
    /// </summary>
    public class App : Application
    {
        #region Members

        /// <summary>
        /// The theme colours that code asks for by name.
        /// </summary>
        public enum AppResourceColors
        {
            PrimaryColor,
            SecondaryColor,
            FavouriteColor,
            TextColorLight,
            AppPageBackground,
        }

        /// <summary>
        /// The user folder the indices and binaries live in.
        /// </summary>
        private string userDir;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the running application
        /// </summary>
        public static App Shared { get; private set; }

        /// <summary>
        /// Gets the brand colour from the base config
        /// </summary>
        public static Color PrimaryColor => Color.FromHex(BaseConfigAccess.Shared.PrimaryColor);

        /// <summary>
        /// Gets the second brand colour from the base config
        /// </summary>
        public static Color SecondaryColor => Color.FromHex(BaseConfigAccess.Shared.SecondaryColor);

        /// <summary>
        /// Gets or sets the screen width in density-independent units
        /// </summary>
        public static float DisplayScreenWidth { get; set; }

        /// <summary>
        /// Gets or sets the screen height in density-independent units
        /// </summary>
        public static float DisplayScreenHeight { get; set; }

        /// <summary>
        /// Gets or sets the pixels per density-independent unit
        /// </summary>
        public static float DisplayDensity { get; set; }

        /// <summary>
        /// Gets the two-letter code of the language the data and texts are shown in
        /// </summary>
        public string CurrentLanguage { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the data layer in the UI culture chosen by the head and shows the start page.
        /// The platform services must be registered before.
        /// </summary>
        public App()
        {
            Shared = this;
            CurrentLanguage = (CultureInfo.DefaultThreadCurrentUICulture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;
            userDir = DependencyService.Get<I_FolderResolver>().UserFolder;

            // The indices come first: the settings, the binaries and the beacons read from them.
            LuceneDataManager.Initialize(CurrentLanguage, userDir);
            AppSettingsAccess.Reload();
            BaseConfigAccess.Reload();
            BinariesManager.Initialize(userDir);
            BeaconHandler.Initialize();
            Reporter.Start(BaseConfigAccess.Shared.AndroidAppCenterSecret, typeof(Analytics));
            Resources = AppResources.Create();

            // Sync and watch-list news reach the pages as state updates.
            SyncManager.Shared.OnSyncUpdateAvailable += (s, e) => PseudoPageFrame.ChangeAppState(
                new AppStateInformation().Add(NavInfoKey.SyncServerHasNewData, e.UpdateInfo.ContainsNewData));
            SyncManager.Shared.OnNewDataAvailable += (s, e) => PseudoPageFrame.ChangeAppState(
                new AppStateInformation().Add(NavInfoKey.NewSyncDataReady, true)
                    .Add(NavInfoKey.SyncServerHasNewData, SyncManager.Shared.HasSyncUpdateWithNewData));
            WatchListAccess.Shared.OnWatchListDataChanged += (s, e) => PseudoPageFrame.ChangeAppState(
                new AppStateInformation().Add(NavInfoKey.WatchListDataChanged, true));
            SyncManager.Shared.StartCheckForUpdates();
            WatchListAccess.Shared.StartWatchListSyncTimer();

            MainPage = new PseudoPageFrame();
        }

        /// <summary>
        /// Looks a theme colour up in the application resources
        /// </summary>
        /// <param name="color">The colour</param>
        /// <returns>The colour value</returns>
        public Color GetColor(AppResourceColors color)
        {
            return (Color)Resources[color.ToString()];
        }

        /// <summary>
        /// Switches to the next of the supported languages: reopens the data of that language and
        /// shows the pages anew.
        /// </summary>
        internal void SwitchLanguage()
        {
            var languages = BaseConfigAccess.Shared.SupportedLanguages;
            var language = languages[(Array.IndexOf(languages, CurrentLanguage) + 1) % languages.Length];
            if (language == CurrentLanguage)
            {
                return;
            }

            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo(language);
            CurrentLanguage = language;

            // The offer of the old language's check no longer holds. The other language's index
            // folder is kept for switching back.
            SyncManager.Shared.StopCheckForUpdates();
            LuceneDataManager.ShutDown();
            LuceneDataManager.Initialize(language, userDir, skipCleanup: true);
            AppSettingsAccess.Reload();
            BaseConfigAccess.Reload();
            Resources = AppResources.Create();
            SyncManager.Shared.StartCheckForUpdates();

            (MainPage as PseudoPageFrame)?.Rebuild();
        }

        #endregion
    }
}
