// Stand-in for SDL's Java classes (org.libsdl.app) on the app's class path: the Java side of the
// calls that the 008 binding makes at run time, run by the stand-in VM (Runtime/JavaVM.cs). It
// holds SDLActivity's static state and its static lifecycle methods, which the 3D engine's Android
// surface calls. There is no native SDL library: what the Java side would hand on to it (pause,
// resume, low memory, quit) ends here, and nothing is drawn.
using Android.Runtime;

namespace JavaSide
{
    public static class SdlLibrary
    {
        internal static void Load()
        {
            var activity = JavaVM.Define("org/libsdl/app/SDLActivity");
            activity
                .Method("initialize", "()V", (self, a) =>
                {
                    // A new activity starts with a clean state: running, focused, no surface yet.
                    activity["mIsPaused"] = false;
                    activity["mHasFocus"] = true;
                    activity["mIsSurfaceReady"] = false;
                    activity["mExitCalledFromJava"] = false;
                    return null;
                })
                .Method("onNativeSurfaceChanged", "()V", (self, a) =>
                {
                    // A surface that comes back after a pause lets the engine run again.
                    activity["mIsSurfaceReady"] = true;
                    return HandleResume(activity);
                })
                .Method("onNativeSurfaceDestroyed", "()V", (self, a) =>
                {
                    HandlePause(activity);
                    activity["mIsSurfaceReady"] = false;
                    return null;
                })
                .Method("onPause", "()V", (self, a) => HandlePause(activity))
                .Method("onResume", "()V", (self, a) => HandleResume(activity))
                .Method("onLowMemory", "()V", (self, a) => null)
                .Method("onDestroy", "()V", (self, a) => activity["mExitCalledFromJava"] = true);
        }

        /// <summary>The engine pauses when it runs on a surface.</summary>
        static object HandlePause(JClass activity)
        {
            if (activity["mIsPaused"] is not true && activity["mIsSurfaceReady"] is true)
                activity["mIsPaused"] = true;
            return null;
        }

        /// <summary>A paused engine resumes once it has both its surface and the focus.</summary>
        static object HandleResume(JClass activity)
        {
            if (activity["mIsPaused"] is true && activity["mIsSurfaceReady"] is true && activity["mHasFocus"] is true)
                activity["mIsPaused"] = false;
            return null;
        }
    }
}
