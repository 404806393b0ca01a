// Example of 008, the SDL binding: plays the 3D engine's Android surface for one activity's life
// through the binding's public members, and prints after each call the state that the binding
// reads back from SDL's Java side (the stand-in stubs/Android/JavaSide/SdlLibrary.cs).
using System;
using Org.Libsdl.App;

namespace Examples.SdlActivityLife
{
    public static class Program
    {
        public static void Main()
        {
            Step(nameof(SDLActivity.Initialize), SDLActivity.Initialize);
            Step(nameof(SDLActivity.OnNativeSurfaceChanged), SDLActivity.OnNativeSurfaceChanged);
            Step(nameof(SDLActivity.OnPause), SDLActivity.OnPause);
            Step(nameof(SDLActivity.OnResume), SDLActivity.OnResume);
            Step(nameof(SDLActivity.OnLowMemory), SDLActivity.OnLowMemory);
            Step(nameof(SDLActivity.OnNativeSurfaceDestroyed), SDLActivity.OnNativeSurfaceDestroyed);
            Step(nameof(SDLActivity.OnDestroy), SDLActivity.OnDestroy);
        }

        private static void Step(string name, Action call)
        {
            call();
            Console.WriteLine("{0,-25} MIsPaused={1,-5} MHasFocus={2,-5} MIsSurfaceReady={3,-5} MExitCalledFromJava={4}",
                name, SDLActivity.MIsPaused, SDLActivity.MHasFocus, SDLActivity.MIsSurfaceReady, SDLActivity.MExitCalledFromJava);
        }
    }
}
