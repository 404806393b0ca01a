// Stand-in for Mono.Android's Java.Lang peers: Object, Throwable and the java.lang types that the
// bindings name. Each peer holds a handle to its Java object in the stand-in VM
// (Runtime/JavaVM.cs).
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>The managed peer of a Java object.</summary>
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject
    {
        static IntPtr java_class_handle;
        IntPtr handle;
        JObject java;

        /// <summary>Creates the Java object: for a managed subclass, one of its nearest bound Java class.</summary>
        public Object()
        {
            SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, "()V");
        }

        /// <summary>Wraps an existing Java object; a zero handle leaves the creation to the subclass.</summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object", ref java_class_handle);

        protected virtual Type ThresholdType => typeof(Object);

        /// <summary>Attaches this peer to its Java object, which it holds: its own handle does not.</summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            java = JavaVM.Resolve(value);
            handle = JavaVM.Attach(this, value, transfer);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)JavaVM.GetObject(handle, transfer, typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        ~Object()
        {
            JavaVM.DeleteRef(handle);
        }

        public void Dispose()
        {
            Dispose(true);
            JavaVM.Detach(this, java, handle);
            handle = IntPtr.Zero;
            java = null;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>The managed peer of a Java exception.</summary>
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        static IntPtr java_class_handle;
        IntPtr handle;
        JObject java;

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Throwable", ref java_class_handle);

        protected virtual Type ThresholdType => typeof(Throwable);

        /// <summary>Attaches this peer to its Java object, which it holds: its own handle does not.</summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            java = JavaVM.Resolve(value);
            handle = JavaVM.Attach(this, value, transfer);
        }

        ~Throwable()
        {
            JavaVM.DeleteRef(handle);
        }

        public void Dispose()
        {
            JavaVM.Detach(this, java, handle);
            handle = IntPtr.Zero;
            java = null;
            GC.SuppressFinalize(this);
        }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Boolean", DoNotGenerateAcw = true)]
    public sealed class Boolean : Object
    {
        public Boolean(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Object
    {
        public Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Object
    {
        public Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        public Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object
    {
        public Thread(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Runnable", "", "")]
    public interface IRunnable : IJavaObject
    {
        [Register("run", "()V", "")]
        void Run();
    }
}
