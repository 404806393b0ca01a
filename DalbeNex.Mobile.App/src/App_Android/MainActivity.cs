/*
 * Hosts the Xamarin.Forms app as the Android activity and ties app services to the activity
 * lifecycle. OnCreate sets the UI culture, loads Frontend.App, applies navigation data from the
 * launching intent and records the screen metrics. OnResume and OnPause start and stop the sync
 * checks, the watch-list sync timer and floor-plan rendering. OnPause also pushes pending
 * watch-list changes and saves the user settings. Permission results are routed by request code to
 * storage or beacon setup, or to the OnPermissionRequestFinished event.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using DalbeNex.Mobile.App.Frontend;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.Beacons;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using Urho;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.App_Android
{
    [Activity(Label = "DalbeNex.Mobile.App", Icon = "@drawable/icon", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        /// <summary>
        /// Set to the running activity in OnCreate. The static Shared and AssetManager accessors
        /// read it, so AssetManager throws a NullReferenceException if it is read before the first
        /// OnCreate.
        /// </summary>
        private static MainActivity shared;

        public static MainActivity Shared => shared;

        public delegate void PermissionRequestHandler(PermissionRequestCodes requestCode);

        /// <summary>
        /// Raised only for request codes that OnRequestPermissionsResult does not handle itself,
        /// meaning those in its default case.
        /// </summary>
        public event PermissionRequestHandler OnPermissionRequestFinished;

        public static Android.Content.Res.AssetManager AssetManager => shared.Assets;

        private Frontend.App App;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Stored right after base.OnCreate so that Shared and AssetManager work for everything
            // that follows.
            shared = this;

			// Select a culture suited for current system language
			string currentUiCulture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			// Only the two-letter language code is compared, so a system set to "de-AT" matches a
			// supported "de". A language not in the supported list falls back to the configured
			// default.
			if(!BaseConfigAccess.Shared.SupportedLanguages.Contains(currentUiCulture))
			{
				currentUiCulture = BaseConfigAccess.Shared.DefaultLanguage;
			}
			// Setting the default culture makes it apply to threads that have not set their own UI
			// culture, not only to the current thread.
			CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo(currentUiCulture);

            // Forms must be initialised before the App is constructed and loaded below.
            Forms.Init(this, bundle);

            if (App == null)
            {
                App = new Frontend.App();
            }
            LoadApplication(App);

            string navInfo = Intent.GetStringExtra("id");
            // GetIntExtra returns the fallback -1 when the "value" extra is missing. Navigation
            // therefore happens only when both extras are present, and the int is then cast
            // directly to SyncTypes.
            int navInfoSyncType = Intent.GetIntExtra("value", -1);
            if (navInfo != null && navInfoSyncType != -1)
            {
                PseudoPageFrame.ChangeAppState(NavigationTarget.CurrentActivePage,
                    new AppStateInformation().Add(NavInfoKey.SyncType, (SyncTypes)navInfoSyncType).Add(NavInfoKey.SyncItemId, navInfo));
            }

            DependencyService.Get<I_NotificationHandler>().RegisterForNotifications();

            ActionBar.Hide();

            if(Xamarin.Forms.Device.Idiom == TargetIdiom.Phone)
            {
                RequestedOrientation = ScreenOrientation.Portrait; //Lock to portrait for phones.
            }

            // Pixels divided by density give density-independent units. For example, 1080 px at
            // density 3.0 gives 360.
            Frontend.App.DisplayScreenWidth = Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density;
            Frontend.App.DisplayScreenHeight = Resources.DisplayMetrics.HeightPixels/ Resources.DisplayMetrics.Density;
            Frontend.App.DisplayDensity = Resources.DisplayMetrics.Density;
        }

        protected override void OnDestroy()
        {
            Urho.Application.Current.Exit();
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The sync checks and the watch-list timer start only once the Lucene data store is
            // initialized. Rendering resumes either way.
            if(LuceneDataManager.IsInitialized)
            {
                SyncManager.Shared.StartCheckForUpdates();
				WatchListAccess.Shared.StartWatchListSyncTimer();
			}
            Frontend.FloorPlan.UrhoControl.StartRendering();
        }

        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            Frontend.FloorPlan.UrhoControl.StartRendering();

            // Same handling as in OnCreate, but it reads the intent passed in here, which carries
            // the new launch data.
            string navInfo = intent.GetStringExtra("id");
            int navInfoSyncType = intent.GetIntExtra("value", -1);
            if (navInfo != null && navInfoSyncType != -1)
            {
                PseudoPageFrame.ChangeAppState(NavigationTarget.CurrentActivePage,
                    new AppStateInformation().Add(NavInfoKey.SyncType, (SyncTypes)navInfoSyncType).Add(NavInfoKey.SyncItemId, navInfo));
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Undoes what OnResume started. It then forces a watch-list sync and saves the user
            // settings while the activity goes to the background.
            SyncManager.Shared.StopCheckForUpdates();
			WatchListAccess.Shared.StopWatchListSyncTimer();
			WatchListAccess.Shared.ForceSync();

			UserSettingsAccess.Save(UserSettingsAccess.Shared);

            Frontend.FloorPlan.UrhoControl.StopRendering(); 
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            //Forward to Xamarin.Forms.PermissionHandler
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            switch (requestCode)
            {
                case (int)PermissionRequestCodes.ReadStorageRequest:
                case (int)PermissionRequestCodes.WriteStorageRequest:
                    var handler = DependencyService.Get<I_PermissionHandler>();
                    // Read and write requests share this branch. The photo manager is initialized
                    // only once both permissions are held, so the result of the first of two
                    // separate requests does nothing on its own.
                    if (handler.HasPermission(PermissionRequestCodes.ReadStorageRequest)
                     && handler.HasPermission(PermissionRequestCodes.WriteStorageRequest))
                    {
                        //We assume that CarFinderPhotoManager has been called, if we get the permission.
                        CarFinderPhotoManager.Initialize(DependencyService.Get<I_FolderResolver>().PhotoTargetFolder);
                    }
                    break;

                // Only the region-monitoring or ranging call matching the request code is
                // restarted.
                case (int)PermissionRequestCodes.LocationRequestForRegionBeacons:
                    //Restart Beacon-Monitoring after permission is granted
                    BeaconHandler.StartMonitoringRegions();
                    break;

                case (int)PermissionRequestCodes.LocationRequestForLocationBeacons:
                    //Restart Beacon-Ranging after permission is granted
                    BeaconHandler.StartRangingBeacons(true);
                    break;

                default:
                    // Codes not handled above are passed to subscribers, cast back to
                    // PermissionRequestCodes.
                    OnPermissionRequestFinished?.Invoke((PermissionRequestCodes)requestCode);
                    break;
            }
        }

        /// <summary>
        /// The base is not called, so pressing back neither finishes the activity nor runs the
        /// default back handling.
        /// </summary>
        public override void OnBackPressed()
        {
            //LEAVE EMPTY, OTHERWISE APP GETS CLOSED ON BACKBUTTONPRESSED
        }
    }
}
