// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init and ExportRendererAttribute, which the
// real Android platform package puts in namespace Xamarin.Forms. Init hooks Xamarin.Forms core
// (the real NuGet package) to this device as the Android one does: platform services, device
// info, idiom, system resources and the registration of renderers and dependencies.
using System;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    /// <summary>Starts Xamarin.Forms on Android.</summary>
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The activity given to the last <see cref="Init"/>.</summary>
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static global::Android.Content.Context Context { get; private set; }

        /// <summary>
        /// Hooks Xamarin.Forms to the device. A later call (a recreated activity) only takes the new
        /// activity as <see cref="Context"/>.
        /// </summary>
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
            {
                return;
            }

            Device.PlatformServices = new AndroidPlatformServices(activity);
            var deviceInfo = new AndroidDeviceInfo(activity);
            Device.Info = deviceInfo;
            // As on Android, a smallest screen width of 600 dp or more makes a tablet.
            Device.SetIdiom(Math.Min(deviceInfo.ScaledScreenSize.Width, deviceInfo.ScaledScreenSize.Height) >= 600 ? TargetIdiom.Tablet : TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            // Reads [assembly: ExportRenderer] and, through DependencyService, [assembly: Dependency]
            // from the loaded assemblies.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }

    /// <summary>Names the renderer of a Xamarin.Forms element type.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
