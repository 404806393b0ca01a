// Stand-in for Mono.Android's Android.Views: View, ViewGroup, the window manager and the display.
// Views hold their state and draw nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>A view's parent in the view tree.</summary>
    public interface IViewParent : IJavaObject
    {
    }

    /// <summary>A native view.</summary>
    public partial class View
    {
        public View(Context context)
            : base()
        {
            Context = context;
        }

        public Context Context { get; }

        public IViewParent Parent { get; internal set; }

        public Drawable Background { get; set; }

        public bool VerticalScrollBarEnabled { get; set; } = true;

        public bool HorizontalScrollBarEnabled { get; set; } = true;

        /// <summary>Called when the view leaves the window, e.g. when it is removed from its parent.</summary>
        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void DispatchDetachedFromWindow() => OnDetachedFromWindow();
    }

    /// <summary>A view that holds child views.</summary>
    public partial class ViewGroup : IViewParent
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public virtual void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
        }

        /// <summary>Removes the child, which leaves the window.</summary>
        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                view.Parent = null;
                view.DispatchDetachedFromWindow();
            }
        }
    }

    public enum SurfaceOrientation
    {
        Rotation90 = 1,
        Rotation270 = 3,
    }

    /// <summary>Named by the app only in a using alias.</summary>
    [Flags]
    public enum GravityFlags
    {
    }

    /// <summary>The screen's display.</summary>
    public class Display : Java.Lang.Object
    {
        /// <summary>The rotation from the natural (portrait) orientation.</summary>
        public SurfaceOrientation Rotation { get; }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The window service: the device's one display.</summary>
    public class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }
}
