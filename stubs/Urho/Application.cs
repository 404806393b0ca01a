// Stand-in for UrhoSharp (Urho): the application, its options and subsystems (graphics size,
// renderer viewports, touch input). No engine thread and no drawing: the app runs on the caller's
// thread, and a host injects touches through Input.
using System;
using System.Collections.Generic;
using Urho.Resources;

namespace Urho
{
    /// <summary>How an Urho application is started.</summary>
    public class ApplicationOptions
    {
        public enum OrientationType
        {
            Landscape,
            LandscapeAndPortrait
        }

        /// <summary>Folder the resources are read from.</summary>
        public ApplicationOptions(string assetsFolder)
        {
        }

        public OrientationType Orientation { get; set; } = OrientationType.Landscape;
    }

    /// <summary>
    /// Base class of an Urho app. Subclasses take an <see cref="ApplicationOptions"/> in their
    /// constructor and build their scene in <see cref="Start"/>.
    /// </summary>
    public class Application
    {
        public Application(ApplicationOptions options)
        {
            Current = this;
        }

        /// <summary>The application created last.</summary>
        public static Application Current { get; private set; }

        public Graphics Graphics { get; } = new Graphics();

        public Renderer Renderer { get; } = new Renderer();

        public Input Input { get; } = new Input();

        public ResourceCache ResourceCache { get; } = new ResourceCache();

        /// <summary>Set while the app's frames are held.</summary>
        public bool IsPaused { get; internal set; }

        public bool IsExiting { get; private set; }

        protected virtual void Start()
        {
        }

        /// <summary>Runs Start; called by the surface that shows the app.</summary>
        internal void Run()
        {
            Start();
        }

        /// <summary>Stops the app.</summary>
        public void Exit()
        {
            IsExiting = true;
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

    public struct TouchEndEventArgs
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// Touch input. There is no screen: a host plays the fingers through <see cref="SendTouchBegin"/>
    /// and <see cref="SendTouchEnd"/>.
    /// </summary>
    public class Input
    {
        /// <summary>The ids of the fingers on the drawing area.</summary>
        private readonly HashSet<int> touches = new HashSet<int>();

        public event Action<TouchEndEventArgs> TouchEnd;

        public void SendTouchBegin(int touchId, int x, int y)
        {
            touches.Add(touchId);
        }

        public void SendTouchEnd(int touchId, int x, int y)
        {
            if (touches.Remove(touchId))
            {
                TouchEnd?.Invoke(new TouchEndEventArgs { X = x, Y = y });
            }
        }
    }
}
