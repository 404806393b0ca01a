// Stand-in for the Java VM behind Mono.Android's JNI layer. Java objects are JObjects reached
// through handles, Java classes are JClasses whose methods are managed delegates (the "Java
// side", defined with Define(...).Method(...); JavaSide/ holds the app's Java libraries). A Java
// call runs, in this order: the managed peer's method of that [Register] name and signature (a
// managed class implementing a Java interface or overriding a bound method), the Java-side
// method of the object's class or a superclass, else it returns the default value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>
    /// A Java-side method. self is null for static methods; references arrive as JObject (or null),
    /// primitives boxed. The result is a JObject, a boxed primitive or null.
    /// </summary>
    public delegate object JavaMethod(JObject self, object[] args);

    /// <summary>A Java class: its superclass, its Java-side methods and its static fields.</summary>
    public sealed class JClass
    {
        public readonly string Name;
        public JClass Super { get; internal set; }
        readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod>();
        readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        internal JObject ClassObject;

        internal JClass(string name)
        {
            Name = name;
        }

        /// <summary>A static field: a JObject, a boxed primitive or null.</summary>
        public object this[string field]
        {
            get { lock (statics) return statics.TryGetValue(field, out var v) ? v : null; }
            set { lock (statics) statics[field] = value; }
        }

        /// <summary>Defines the method name with its JNI signature; returns this class for chaining.</summary>
        public JClass Method(string name, string signature, JavaMethod body)
        {
            lock (methods)
                methods[name + signature] = body;
            return this;
        }

        internal JavaMethod Find(string name, string signature)
        {
            for (var c = this; c != null; c = c.Super)
                lock (c.methods)
                    if (c.methods.TryGetValue(name + signature, out var body))
                        return body;
            return null;
        }
    }

    /// <summary>
    /// A Java object: its class, its fields by name, the managed value of a string, array or
    /// collection, and its managed peer once one exists.
    /// </summary>
    public sealed class JObject
    {
        public readonly JClass Class;
        public object Value;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public JObject(JClass cls, object value = null)
        {
            Class = cls;
            Value = value;
        }

        public IJavaObject Peer { get; internal set; }

        /// <summary>A field: a JObject, a boxed primitive or null.</summary>
        public object this[string field]
        {
            get { lock (fields) return fields.TryGetValue(field, out var v) ? v : null; }
            set { lock (fields) fields[field] = value; }
        }

        /// <summary>Calls a method of this object as Java code does (virtual dispatch).</summary>
        public object Call(string name, string signature, params object[] args)
        {
            return JavaVM.Invoke(this, Class, name, signature, args, true);
        }
    }

    /// <summary>The VM: handles, classes, member ids and the dispatch of calls.</summary>
    public static class JavaVM
    {
        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
        static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass>();
        static readonly Dictionary<string, IntPtr> memberIds = new Dictionary<string, IntPtr>();
        static readonly List<(JClass Class, string Name, string Signature)> members = new List<(JClass, string, string)>();
        static long lastHandle;

        static JavaVM()
        {
            Class("java/lang/Object").Method("<init>", "()V", (self, args) => null);
            // The application's class path.
            JavaSide.AltBeaconLibrary.Load();
            JavaSide.SdlLibrary.Load();
        }

        /// <summary>The class of that JNI name ("java/lang/String"); an unknown name gets an empty class.</summary>
        public static JClass Class(string name)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(name, out var c))
                {
                    classes[name] = c = new JClass(name);
                    if (name != "java/lang/Object")
                        c.Super = Class("java/lang/Object");
                }
                return c;
            }
        }

        /// <summary>Defines a Java class below its superclass, for Java-side methods to be added.</summary>
        public static JClass Define(string name, string super = "java/lang/Object")
        {
            var c = Class(name);
            c.Super = Class(super);
            return c;
        }

        public static JObject Str(string value)
        {
            return value == null ? null : new JObject(Class("java/lang/String"), value);
        }

        /// <summary>A java.util.ArrayList holding the given JObjects or boxed primitives.</summary>
        public static JObject NewList(IEnumerable<object> items)
        {
            return new JObject(Class("java/util/ArrayList"), new List<object>(items));
        }

        #region Handles

        /// <summary>
        /// A new handle to the object. Handles hold their object until deleted, except a peer's
        /// own handle (see Attach), which the peer keeps valid by holding the object itself.
        /// </summary>
        public static IntPtr NewRef(JObject o)
        {
            return o == null ? IntPtr.Zero : AddRef(o);
        }

        static IntPtr AddRef(object entry)
        {
            lock (gate)
            {
                var h = (IntPtr)(++lastHandle);
                refs[h] = entry;
                return h;
            }
        }

        public static JObject Resolve(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            object entry;
            lock (gate)
                refs.TryGetValue(handle, out entry);
            if (entry is JObject o || entry is WeakReference<JObject> w && w.TryGetTarget(out o))
                return o;
            throw new ArgumentException("Stale JNI handle " + handle);
        }

        public static void DeleteRef(IntPtr handle)
        {
            lock (gate)
                refs.Remove(handle);
        }

        /// <summary>Resolves a handle for a wrapper, releasing the handle when it was handed over.</summary>
        internal static T Take<T>(IntPtr handle, JniHandleOwnership transfer, Func<JObject, T> wrap) where T : class
        {
            var o = Resolve(handle);
            if (transfer != JniHandleOwnership.DoNotTransfer && handle != IntPtr.Zero)
                DeleteRef(handle);
            return o == null ? null : wrap(o);
        }

        /// <summary>
        /// Makes peer the managed peer of the object, unless it has one, and returns the peer's own
        /// handle. That handle does not hold the object: a peer and its Java object live while
        /// either side is referenced.
        /// </summary>
        internal static IntPtr Attach(IJavaObject peer, IntPtr value, JniHandleOwnership transfer)
        {
            var o = Resolve(value);
            if (o == null)
                return IntPtr.Zero;
            if (o.Peer == null)
                o.Peer = peer;
            if (transfer != JniHandleOwnership.DoNotTransfer)
                DeleteRef(value);
            return AddRef(new WeakReference<JObject>(o));
        }

        internal static void Detach(IJavaObject peer, JObject o, IntPtr handle)
        {
            if (o != null && o.Peer == peer)
                o.Peer = null;
            DeleteRef(handle);
        }

        internal static JClass ClassAt(IntPtr classHandle)
        {
            return (JClass)Resolve(classHandle).Value;
        }

        internal static IntPtr ClassRef(JClass c)
        {
            lock (gate)
            {
                c.ClassObject = c.ClassObject ?? new JObject(Class("java/lang/Class"), c);
                return NewRef(c.ClassObject);
            }
        }

        #endregion

        #region Members and dispatch

        internal static IntPtr MemberId(IntPtr classHandle, string name, string signature)
        {
            var c = ClassAt(classHandle);
            lock (gate)
            {
                var key = c.Name + "." + name + signature;
                if (!memberIds.TryGetValue(key, out var id))
                {
                    members.Add((c, name, signature));
                    memberIds[key] = id = (IntPtr)members.Count;
                }
                return id;
            }
        }

        internal static (JClass Class, string Name, string Signature) Member(IntPtr id)
        {
            lock (gate)
                return members[(int)id - 1];
        }

        /// <summary>The Java class of a managed type: the class its nearest [Register] names.</summary>
        internal static JClass ClassOf(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                var r = type.GetCustomAttribute<RegisterAttribute>(false);
                if (r != null)
                    return Class(r.Name);
            }
            return Class("java/lang/Object");
        }

        /// <summary>Runs a Java call; a virtual call starts at the object's own class.</summary>
        internal static object Invoke(JObject self, JClass cls, string name, string signature, object[] args, bool isVirtual)
        {
            var peer = self?.Peer;
            if (isVirtual && peer != null && peer.GetType().GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw != true)
            {
                var m = FindManaged(peer.GetType(), name, signature);
                if (m != null)
                {
                    var ps = m.GetParameters();
                    var managedArgs = ps.Select((p, i) => ToManaged(args[i], p.ParameterType)).ToArray();
                    return ToJava(m.Invoke(peer, BindingFlags.DoNotWrapExceptions, null, managedArgs, null));
                }
            }
            var body = (isVirtual && self != null ? self.Class : cls).Find(name, signature);
            if (body != null)
                return body(self, args);
            return null;
        }

        static MethodInfo FindManaged(Type type, string name, string signature)
        {
            var all = type.GetInterfaces().SelectMany(i => i.GetMethods())
                .Concat(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            return all.FirstOrDefault(m =>
            {
                var r = m.GetBaseDefinition().GetCustomAttribute<RegisterAttribute>(false);
                return r != null && r.Name == name && r.Signature == signature;
            });
        }

        #endregion

        #region Conversions

        /// <summary>A Java value as the managed type t: string, peer, collection view or the value itself.</summary>
        internal static object ToManaged(object value, Type t)
        {
            if (!(value is JObject o))
                return value;
            if (t == typeof(string))
                return o.Value;
            if (typeof(IJavaObject).IsAssignableFrom(t))
                return PeerOf(o, t);
            if (t.IsGenericType && o.Value is IList)
                return Activator.CreateInstance(typeof(JavaCollection<>).MakeGenericType(t.GetGenericArguments()), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { o }, null);
            return o.Value;
        }

        /// <summary>A managed value as a Java value: JObject for peers, strings and collection views.</summary>
        internal static object ToJava(object value)
        {
            if (value is IJavaObject j)
                return Resolve(j.Handle);
            if (value is string s)
                return Str(s);
            if (value is IJavaView v)
                return v.Java;
            return value;
        }

        /// <summary>The managed peer of o as type t, or a new wrapper made through t's (IntPtr, JniHandleOwnership) constructor.</summary>
        internal static object PeerOf(JObject o, Type t)
        {
            if (o == null)
                return null;
            if (t.IsInstanceOfType(o.Peer))
                return o.Peer;
            var wrapper = TypeManager.ManagedTypeOf(o.Class.Name, t)
                ?? (t.IsInterface || t.IsAbstract ? t.Assembly.GetType(t.FullName + "Invoker", true) : t);
            return Activator.CreateInstance(wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { NewRef(o), JniHandleOwnership.TransferLocalRef }, null);
        }

        internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type t)
        {
            return Take(handle, transfer, o => PeerOf(o, t));
        }

        #endregion
    }
}
