namespace DalbeNex.Mobile.App.Frontend.FloorPlan
{
    using Urho.Forms;

    /// <summary>
    /// What the 3D floor plan is doing
    /// </summary>
    public enum UrhoFunctionalityState
    {
        /// <summary>
        /// No floor plan has been loaded, or it has exited
        /// </summary>
        NotStarted,
        Running,
        Paused,
    }

    /// <summary>
    /// Starts and stops the frames of the 3D floor plan, e.g. while the app is in the background
    /// </summary>
    public static class UrhoControl
    {
        /// <summary>
        /// Lets the floor plan run its frames again
        /// </summary>
        public static void StartRendering()
        {
            UrhoSurface.OnResume();
        }

        /// <summary>
        /// Holds the floor plan's frames
        /// </summary>
        public static void StopRendering()
        {
            UrhoSurface.OnPause();
        }

        /// <summary>
        /// Gets the state of the floor plan
        /// </summary>
        /// <returns>The state</returns>
        public static UrhoFunctionalityState GetUrhoRenderingState()
        {
            var floorPlan = Urho.Application.Current as UrhoFloorPlan;
            if (floorPlan == null || floorPlan.IsExiting)
            {
                return UrhoFunctionalityState.NotStarted;
            }

            return floorPlan.IsPaused ? UrhoFunctionalityState.Paused : UrhoFunctionalityState.Running;
        }
    }
}
