/*
 * Android side of I_PermissionHandler. It maps each PermissionRequestCodes value to an Android
 * manifest permission, checks it against MainActivity.Shared, and requests it when it is missing.
 * When the caller passes a message and Android reports that a rationale should be shown, a
 * non-cancelable dialog appears first and the request starts only after OK is tapped. The enum's
 * integer value serves as the request code, so the system's answer reaches the activity's
 * permission callback tagged with that code. All four location codes map to fine location, so
 * granting one grants them all.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Shared.Interfaces;
using System;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class PermissionHandler : I_PermissionHandler
    {
        /// <summary>
        /// Android always needs runtime permission handling, so this returns a constant true.
        /// </summary>
        public bool RequiresPermissionHandling() => true;

        public void CheckPermission(PermissionRequestCodes code, string message = null)
        {
            if (!HasPermission(code))
            {
                // Android reports that a rationale should be shown only after an earlier denial
                // without "don't ask again". Without a message, the request is made directly.
                if (message != null && ActivityCompat.ShouldShowRequestPermissionRationale(MainActivity.Shared, MapEnumToPermission(code)))
                {
                    // The dialog has to be built and shown on the UI thread, and this method may
                    // be called from elsewhere.
                    MainActivity.Shared.RunOnUiThread(() =>
                    {
                        new AlertDialog.Builder(MainActivity.Shared)
                            .SetMessage(message)
                            .SetCancelable(false)
                            .SetPositiveButton(Localization.Ok, (object sender, DialogClickEventArgs e) => RequestPermission(code))
                            .Show();
                    });
                }
                else
                {
                    RequestPermission(code);
                }
            }
        }

        private void RequestPermission(PermissionRequestCodes code)
            => MainActivity.Shared.RequestPermissions(new string[] { MapEnumToPermission(code) }, (int)code);

        /// <summary>
        /// Before Android 6.0 (API 23) permissions are granted at install time, so true is returned
        /// without checking.
        /// </summary>
        public bool HasPermission(PermissionRequestCodes code)
            => Build.VERSION.SdkInt >= BuildVersionCodes.M ?
                MainActivity.Shared.CheckSelfPermission(MapEnumToPermission(code)) == Permission.Granted :
                true;

        private string MapEnumToPermission(PermissionRequestCodes code)
        {
            switch (code)
            {
                case PermissionRequestCodes.LocationRequestForMaps:
                case PermissionRequestCodes.LocationRequestForManager:
                case PermissionRequestCodes.LocationRequestForRegionBeacons:
                case PermissionRequestCodes.LocationRequestForLocationBeacons:
                    return Manifest.Permission.AccessFineLocation;
                case PermissionRequestCodes.WriteStorageRequest: return Manifest.Permission.WriteExternalStorage;
                case PermissionRequestCodes.ReadStorageRequest: return Manifest.Permission.ReadExternalStorage;
                case PermissionRequestCodes.CameraRequest: return Manifest.Permission.Camera;
                // A code with no mapping throws ArgumentException, and that applies to checks as
                // well as requests.
                default: throw new System.ArgumentException("Unexpected Enum Value encountered "+code);
            }
        }

    }
}
