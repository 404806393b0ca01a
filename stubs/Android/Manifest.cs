// Stand-in for Mono.Android's Android.Manifest and Android.Resource: the permission names and the
// framework resource ids the app uses.
namespace Android
{
    public sealed class Manifest
    {
        /// <summary>
        /// Only four of Android's permission names are defined here; the real Manifest.Permission
        /// holds many more.
        /// </summary>
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public sealed class Resource
    {
        public static class Color
        {
            public const int Transparent = 0x0106000d;
        }

        public static class Layout
        {
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
        }
    }
}
