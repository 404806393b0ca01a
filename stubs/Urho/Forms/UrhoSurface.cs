// Stand-in for UrhoSharp (Urho.Forms): the Xamarin.Forms view that shows an Urho app. Nothing
// draws: the view only starts the app on the caller's thread, passes its size on as the
// graphics size, and tells a host which app it shows.
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Urho.Forms
{
    /// <summary>A Xamarin.Forms view showing an Urho app.</summary>
    public class UrhoSurface : Xamarin.Forms.View
    {
        private Application application;

        public UrhoSurface()
        {
            SizeChanged += (sender, e) => PassSizeOn();
        }

        /// <summary>The app the surface shows, for a host that prints its scene and plays touches on it.</summary>
        public Application Application => application;

        /// <summary>
        /// Stops the app shown before, creates T through its (ApplicationOptions) constructor,
        /// runs its Setup and Start, and returns it.
        /// </summary>
        public Task<T> Show<T>(ApplicationOptions options) where T : Application
        {
            application?.Exit();
            var app = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { options }, null);
            application = app;
            PassSizeOn();
            app.Run();
            return Task.FromResult(app);
        }

        /// <summary>Pauses the frames of the current app, as when the activity pauses.</summary>
        public static void OnPause()
        {
            if (Application.Current != null)
            {
                Application.Current.IsPaused = true;
            }
        }

        /// <summary>Resumes the frames of the current app.</summary>
        public static void OnResume()
        {
            if (Application.Current != null)
            {
                Application.Current.IsPaused = false;
            }
        }

        private void PassSizeOn()
        {
            if (application != null && Width > 0 && Height > 0)
            {
                application.Graphics.Width = (int)Math.Round(Width);
                application.Graphics.Height = (int)Math.Round(Height);
            }
        }
    }
}
