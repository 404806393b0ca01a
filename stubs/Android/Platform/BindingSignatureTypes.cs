// Stand-in for the Mono.Android types that the signatures of the 001 (AltBeacon) and 008 (SDL)
// bindings name. They are partial shells: other stand-in files add the members that the app
// calls.
using System;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
    }

    public partial class ContextWrapper : Context
    {
    }

    public partial class ComponentName : Java.Lang.Object
    {
    }

    public partial interface IServiceConnection : IJavaObject
    {
    }
}

namespace Android.OS
{
    public partial interface IBinder : IJavaObject
    {
    }

    public partial class Bundle : Java.Lang.Object
    {
    }

    public partial class Handler : Java.Lang.Object
    {
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace Android.App
{
    public partial class Activity : Android.Content.ContextWrapper
    {
    }

    public partial class Dialog : Java.Lang.Object
    {
    }

    public partial class PendingIntent : Java.Lang.Object
    {
    }
}

namespace Android.Bluetooth
{
    public partial class BluetoothAdapter : Java.Lang.Object
    {
    }

    public partial class BluetoothDevice : Java.Lang.Object
    {
    }
}

namespace Android.Media
{
    public partial class AudioTrack : Java.Lang.Object
    {
    }
}

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class ViewGroup : View
    {
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial class Surface : Java.Lang.Object
    {
    }

    public partial class MotionEvent : Java.Lang.Object
    {
    }
}
