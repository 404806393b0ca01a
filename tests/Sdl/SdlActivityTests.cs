using Org.Libsdl.App;
using Xunit;

namespace DalbeNex.Tests.Sdl
{
    /// <summary>
    /// 008, the SDL binding, through one activity's life as the 3D engine's surface plays it: each
    /// lifecycle call reaches SDL's Java side, and the static fields it sets read back through the
    /// binding.
    /// </summary>
    public class SdlActivityTests
    {
        [Fact]
        public void TheLifecycleCallsSetTheStateThatTheBindingReadsBack()
        {
            SDLActivity.Initialize();
            Assert.Equal((false, true, false, false), State());
            SDLActivity.OnNativeSurfaceChanged();
            Assert.Equal((false, true, true, false), State());
            SDLActivity.OnPause();
            Assert.Equal((true, true, true, false), State());
            SDLActivity.OnResume();
            Assert.Equal((false, true, true, false), State());
            SDLActivity.OnLowMemory();
            SDLActivity.OnNativeSurfaceDestroyed();
            Assert.Equal((true, true, false, false), State());
            SDLActivity.OnDestroy();
            Assert.Equal((true, true, false, true), State());
        }

        private static (bool Paused, bool Focus, bool SurfaceReady, bool ExitCalledFromJava) State()
        {
            return (SDLActivity.MIsPaused, SDLActivity.MHasFocus, SDLActivity.MIsSurfaceReady, SDLActivity.MExitCalledFromJava);
        }
    }
}
