// Stand-in for UrhoSharp (Urho): the application, its options and subsystems (graphics size,
// renderer viewports, touch input). No engine thread and no drawing: the app runs on the caller's
// thread, a host advances it with RunFrame and injects touches through Input.
using System;
using System.Collections.Generic;
using System.Linq;
using Urho.Resources;

namespace Urho
{
    /// <summary>How an Urho application is started.</summary>
    public class ApplicationOptions
    {
        public enum OrientationType
        {
            Landscape,
            Portrait,
            LandscapeAndPortrait
        }

        /// <summary>Folder the resources are read from.</summary>
        public ApplicationOptions(string assetsFolder)
        {
            AssetsFolder = assetsFolder;
        }

        public string AssetsFolder { get; }

        public OrientationType Orientation { get; set; } = OrientationType.Landscape;

        /// <summary>Size of the drawing area when the surface has none yet.</summary>
        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>Data of the per-frame <see cref="Application.Update"/> event.</summary>
    public class UpdateEventArgs : EventArgs
    {
        public UpdateEventArgs(float timeStep)
        {
            TimeStep = timeStep;
        }

        /// <summary>Seconds since the previous frame.</summary>
        public float TimeStep { get; }
    }

    /// <summary>
    /// Base class of an Urho app. Subclasses take an <see cref="ApplicationOptions"/> in their
    /// constructor and build their scene in <see cref="Start"/>.
    /// </summary>
    public class Application
    {
        public Application(ApplicationOptions options)
        {
            Options = options;
            Graphics = new Graphics { Width = options?.Width ?? 0, Height = options?.Height ?? 0 };
            ResourceCache = new ResourceCache(options?.AssetsFolder);
            Current = this;
        }

        /// <summary>The application created last.</summary>
        public static Application Current { get; private set; }

        public ApplicationOptions Options { get; }

        public Graphics Graphics { get; }

        public Renderer Renderer { get; } = new Renderer();

        public Input Input { get; } = new Input();

        public ResourceCache ResourceCache { get; }

        /// <summary>True from the end of <see cref="Start"/> until <see cref="Exit"/>.</summary>
        public bool IsActive { get; private set; }

        /// <summary>While paused, frames do not update the app.</summary>
        public bool IsPaused { get; internal set; }

        public bool IsExiting { get; private set; }

        /// <summary>Raised once a frame, after <see cref="OnUpdate"/>.</summary>
        public event Action<UpdateEventArgs> Update;

        protected virtual void Setup()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Stop()
        {
        }

        protected virtual void OnUpdate(float timeStep)
        {
        }

        /// <summary>Runs Setup and Start; called by the surface that shows the app.</summary>
        internal void Run()
        {
            Setup();
            Start();
            IsActive = true;
        }

        /// <summary>Advances the app by one frame unless it is paused or stopped.</summary>
        public void RunFrame(float timeStep)
        {
            if (!IsActive || IsPaused)
            {
                return;
            }
            OnUpdate(timeStep);
            Update?.Invoke(new UpdateEventArgs(timeStep));
        }

        /// <summary>Runs the action on the engine's thread, which here is the caller's.</summary>
        public void InvokeOnMain(Action action) => action();

        /// <summary>Stops the app; later calls do nothing.</summary>
        public void Exit()
        {
            if (IsExiting)
            {
                return;
            }
            IsExiting = true;
            IsActive = false;
            Stop();
        }
    }

    /// <summary>The drawing area's size, in the units of the surface that shows the app.</summary>
    public class Graphics
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }

    /// <summary>Holds the viewports; nothing is rendered.</summary>
    public class Renderer
    {
        private readonly Dictionary<uint, Viewport> viewports = new Dictionary<uint, Viewport>();

        public void SetViewport(uint index, Viewport viewport) => viewports[index] = viewport;

        public Viewport GetViewport(uint index) => viewports.TryGetValue(index, out var viewport) ? viewport : null;

        public uint NumViewports => viewports.Count == 0 ? 0 : viewports.Keys.Max() + 1;
    }

    /// <summary>A scene seen through a camera over the whole drawing area.</summary>
    public class Viewport
    {
        public Viewport(Scene scene, Camera camera)
        {
            Scene = scene;
            Camera = camera;
        }

        public Scene Scene { get; set; }

        public Camera Camera { get; set; }

        private static Graphics Graphics => Application.Current?.Graphics;

        /// <summary>The ray through a point of the drawing area.</summary>
        public Ray GetScreenRay(int x, int y)
            => Camera.GetScreenRay((float)x / Math.Max(1, Graphics?.Width ?? 1), (float)y / Math.Max(1, Graphics?.Height ?? 1));

        /// <summary>The point of the drawing area where a world position appears.</summary>
        public IntVector2 WorldToScreenPoint(Vector3 worldPosition)
        {
            var point = Camera.WorldToScreenPoint(worldPosition);
            return new IntVector2((int)Math.Round(point.X * (Graphics?.Width ?? 0)), (int)Math.Round(point.Y * (Graphics?.Height ?? 0)));
        }
    }

    /// <summary>A finger on the drawing area.</summary>
    public class TouchState
    {
        public int TouchID { get; internal set; }

        public IntVector2 Position { get; internal set; }

        public IntVector2 LastPosition { get; internal set; }

        public IntVector2 Delta => Position - LastPosition;
    }

    public struct TouchBeginEventArgs
    {
        public int TouchID;
        public int X;
        public int Y;
    }

    public struct TouchMoveEventArgs
    {
        public int TouchID;
        public int X;
        public int Y;
        public int DX;
        public int DY;
    }

    public struct TouchEndEventArgs
    {
        public int TouchID;
        public int X;
        public int Y;
    }

    /// <summary>
    /// Touch input. There is no screen: a host plays the fingers through <see cref="SendTouchBegin"/>,
    /// <see cref="SendTouchMove"/> and <see cref="SendTouchEnd"/>.
    /// </summary>
    public class Input
    {
        private readonly List<TouchState> touches = new List<TouchState>();

        public event Action<TouchBeginEventArgs> TouchBegin;

        public event Action<TouchMoveEventArgs> TouchMove;

        public event Action<TouchEndEventArgs> TouchEnd;

        public uint NumTouches => (uint)touches.Count;

        public TouchState GetTouch(uint index) => index < touches.Count ? touches[(int)index] : null;

        public void SendTouchBegin(int touchId, int x, int y)
        {
            touches.RemoveAll(t => t.TouchID == touchId);
            var position = new IntVector2(x, y);
            touches.Add(new TouchState { TouchID = touchId, Position = position, LastPosition = position });
            TouchBegin?.Invoke(new TouchBeginEventArgs { TouchID = touchId, X = x, Y = y });
        }

        public void SendTouchMove(int touchId, int x, int y)
        {
            var touch = touches.FirstOrDefault(t => t.TouchID == touchId);
            if (touch == null)
            {
                return;
            }
            touch.LastPosition = touch.Position;
            touch.Position = new IntVector2(x, y);
            TouchMove?.Invoke(new TouchMoveEventArgs { TouchID = touchId, X = x, Y = y, DX = touch.Delta.X, DY = touch.Delta.Y });
        }

        public void SendTouchEnd(int touchId, int x, int y)
        {
            if (touches.RemoveAll(t => t.TouchID == touchId) > 0)
            {
                TouchEnd?.Invoke(new TouchEndEventArgs { TouchID = touchId, X = x, Y = y });
            }
        }
    }
}
