using DalbeNex.Mobile.App.App_Android.PlatformSpecificCode;
using DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Views;
using Xamarin.Forms;

// The platform services that the shared code fetches through DependencyService.
[assembly: Dependency(typeof(DalbeNex.Mobile.App.AppThreading))]
[assembly: Dependency(typeof(DalbeNex.Mobile.App.Reflection))]
[assembly: Dependency(typeof(DalbeNex.Mobile.App.LuceneIndexFactoryResolver))]
[assembly: Dependency(typeof(IO))]
[assembly: Dependency(typeof(FolderResolver))]
[assembly: Dependency(typeof(DeviceAccess))]
[assembly: Dependency(typeof(PermissionHandler))]
[assembly: Dependency(typeof(NotificationHandler))]
[assembly: Dependency(typeof(BeaconManager))]
[assembly: Dependency(typeof(CameraPresenter))]
[assembly: Dependency(typeof(CalendarAccess))]
[assembly: Dependency(typeof(CompassManager))]

// The renderers of the app's controls.
[assembly: ExportRenderer(typeof(CustomEntry), typeof(CustomEntryRenderer))]
[assembly: ExportRenderer(typeof(CustomLabel), typeof(CustomLabelRenderer))]
[assembly: ExportRenderer(typeof(HtmlTextLabel), typeof(HtmlTextLabelRenderer))]
[assembly: ExportRenderer(typeof(CustomEditor), typeof(CustomEditorRenderer))]
[assembly: ExportRenderer(typeof(CustomImage), typeof(CustomImageRenderer))]
[assembly: ExportRenderer(typeof(CustomListView), typeof(CustomListViewRenderer))]
[assembly: ExportRenderer(typeof(CustomPicker), typeof(CustomPickerRenderer))]
[assembly: ExportRenderer(typeof(CustomWebView), typeof(CustomWebViewRenderer))]
[assembly: ExportRenderer(typeof(BouncelessScrollView), typeof(BouncelessScrollViewRenderer))]
[assembly: ExportRenderer(typeof(Switch), typeof(CustomSwitchRenderer))]
[assembly: ExportRenderer(typeof(CarFinderMapView), typeof(CarFinderMapRenderer))]
