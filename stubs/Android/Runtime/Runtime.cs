// Stand-in for Mono.Android's Android.Runtime peer types: IJavaObject, RegisterAttribute,
// GeneratedEnumAttribute, Extensions.JavaCast and ResourceIdManager.
using System;

namespace Android.Runtime
{
    /// <summary>A managed object that has a Java object (Handle) behind it.</summary>
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    /// <summary>Names the Java class, method or field that a binding member stands for.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
        }

        public string Name { get; }
        public string Signature { get; set; }

        /// <summary>True on bound Java types: no Java class is generated for them.</summary>
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>Marks an int parameter or result that the binding shows as an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class Extensions
    {
        /// <summary>The same Java object as TResult: the peer itself when it is one, else a wrapper.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null || instance is TResult)
                return instance as TResult;
            return Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer);
        }
    }

    /// <summary>Updates the app's resource ids from its libraries; the stand-in's ids are fixed.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
