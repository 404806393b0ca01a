// Stand-in for Mono.Android's Android.Runtime.JNIEnv, JValue, JniHandleOwnership and
// JNINativeWrapper: the JNI calls of the generated bindings, run against the stand-in VM
// (JavaVM.cs) instead of a Java VM.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>
    /// Only two ownership values exist here; Mono.Android also defines TransferGlobalRef (2) and
    /// DoNotRegister (0x10).
    /// </summary>
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    /// <summary>One JNI argument: a primitive or an object handle.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] internal bool z;
        [FieldOffset(0)] internal sbyte b;
        [FieldOffset(0)] internal char c;
        [FieldOffset(0)] internal short s;
        [FieldOffset(0)] internal int i;
        [FieldOffset(0)] internal long j;
        [FieldOffset(0)] internal float f;
        [FieldOffset(0)] internal double d;
        [FieldOffset(0)] internal IntPtr l;

        /// <summary>
        /// Only bool, sbyte, int, long and handle constructors exist; Mono.Android also has char,
        /// short, float and double ones.
        /// </summary>
        public JValue(bool value) : this() { z = value; }
        public JValue(sbyte value) : this() { b = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    /// <summary>Wraps the managed callbacks that Java calls; the stand-in VM calls them directly.</summary>
    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unchanged, so an exception thrown in a callback propagates
        /// directly to the caller; Mono.Android wraps the delegate to catch such exceptions and
        /// hand them to the Java side.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    /// <summary>The JNI functions the bindings call.</summary>
    public static class JNIEnv
    {
        #region Classes, members, references

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = JavaVM.ClassRef(JavaVM.Class(classname));
            return cachedJniClassHandle;
        }

        /// <summary>
        /// All four lookups make one call with no kind flag, so the id does not record whether a
        /// method, a static method or a field was requested, which JNI's separate functions check.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaVM.MemberId(kls, name, signature);
        public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string signature) => JavaVM.MemberId(jclass, name, signature);
        public static IntPtr GetFieldID(IntPtr jclass, string name, string signature) => JavaVM.MemberId(jclass, name, signature);
        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string signature) => JavaVM.MemberId(jclass, name, signature);

        public static string GetJniName(Type type) => JavaVM.ClassOf(type).Name;

        public static void DeleteLocalRef(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
                JavaVM.DeleteRef(handle);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : JavaVM.NewRef(JavaVM.Resolve(value.Handle));
        }

        #endregion

        #region Strings and arrays

        public static IntPtr NewString(string text) => JavaVM.NewRef(JavaVM.Str(text));

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            return JavaVM.Take(value, transfer, o => (string)o.Value);
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            // The array class is named '[' plus the CLR type name, e.g. [Int32 for int[], not a
            // JNI descriptor such as [I.
            return array == null ? IntPtr.Zero : JavaVM.NewRef(new JObject(JavaVM.Class("[" + typeof(T).Name), array.Clone()));
        }

        /// <summary>
        /// element_type is ignored: the result copies the stored array with its stored element
        /// type, where Mono.Android builds an array of element_type.
        /// </summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            return JavaVM.Take(array_ptr, transfer, o => (Array)((Array)o.Value).Clone());
        }

        /// <summary>
        /// This overload and the next copy only as many elements as both arrays hold, raising no
        /// error on a length mismatch, where JNI's array-region copy fails past the Java array's
        /// end.
        /// </summary>
        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var a = (Array)JavaVM.Resolve(src).Value;
            Array.Copy(a, dest, Math.Min(a.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var a = (Array)JavaVM.Resolve(dest).Value;
            Array.Copy(src, a, Math.Min(a.Length, src.Length));
        }

        #endregion

        #region Fields

        static string Name(IntPtr id) => JavaVM.Member(id).Name;
        static JObject Obj(IntPtr handle) => JavaVM.Resolve(handle);
        /// <summary>
        /// Fields are kept untyped by name, so reads convert: null gives false or 0, and an int 1
        /// read as bool gives true; the int, bool and long call results below go through this too.
        /// </summary>
        static T Prim<T>(object value) => value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));

        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) => JavaVM.NewRef(Obj(jobject)[Name(jfieldID)] as JObject);
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) => Prim<bool>(Obj(jobject)[Name(jfieldID)]);
        public static sbyte GetByteField(IntPtr jobject, IntPtr jfieldID) => Prim<sbyte>(Obj(jobject)[Name(jfieldID)]);
        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) => Prim<int>(Obj(jobject)[Name(jfieldID)]);
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) => Prim<long>(Obj(jobject)[Name(jfieldID)]);

        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) => Obj(jobject)[Name(jfieldID)] = val;
        public static void SetField(IntPtr jobject, IntPtr jfieldID, sbyte val) => Obj(jobject)[Name(jfieldID)] = val;
        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) => Obj(jobject)[Name(jfieldID)] = val;
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) => Obj(jobject)[Name(jfieldID)] = val;
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) => Obj(jobject)[Name(jfieldID)] = JavaVM.Resolve(val);

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => JavaVM.NewRef(JavaVM.ClassAt(jclass)[Name(jfieldID)] as JObject);
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) => Prim<bool>(JavaVM.ClassAt(jclass)[Name(jfieldID)]);
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) => JavaVM.ClassAt(jclass)[Name(jfieldID)] = val;
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => JavaVM.ClassAt(jclass)[Name(jfieldID)] = JavaVM.Resolve(val);

        #endregion

        #region Calls

        /// <summary>Runs a call: virtual on the object's class, else on the given class.</summary>
        static unsafe object Call(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* args, bool isVirtual)
        {
            var m = JavaVM.Member(jmethod);
            var cls = jclass == IntPtr.Zero ? m.Class : JavaVM.ClassAt(jclass);
            return JavaVM.Invoke(JavaVM.Resolve(jobject), cls, m.Name, m.Signature, Decode(m.Signature, args), isVirtual);
        }

        /// <summary>The arguments as the Java side takes them, read from the JValues by the signature.</summary>
        static unsafe object[] Decode(string signature, JValue* args)
        {
            var values = new List<object>();
            for (int i = 1; signature[i] != ')'; i++)
            {
                char kind = signature[i];
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                var v = args[values.Count];
                values.Add(kind switch { 'Z' => v.z, 'B' => v.b, 'C' => v.c, 'S' => v.s, 'I' => v.i, 'J' => v.j, 'F' => v.f, 'D' => v.d, _ => JavaVM.Resolve(v.l) });
            }
            return values.ToArray();
        }

        static IntPtr Ref(object result) => JavaVM.NewRef(JavaVM.ToJava(result) as JObject);

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, IntPtr.Zero, jmethod, parms, true);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, IntPtr.Zero, jmethod, null, true);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jclass, jmethod, parms, false);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jclass, jmethod, null, false);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, IntPtr.Zero, jmethod, parms, true));
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Ref(Call(jobject, IntPtr.Zero, jmethod, null, true));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(Call(jobject, jclass, jmethod, parms, false));
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Ref(Call(jobject, jclass, jmethod, null, false));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<int>(Call(jobject, IntPtr.Zero, jmethod, parms, true));
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Prim<int>(Call(jobject, IntPtr.Zero, jmethod, null, true));
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<int>(Call(jobject, jclass, jmethod, parms, false));
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Prim<int>(Call(jobject, jclass, jmethod, null, false));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Prim<bool>(Call(jobject, IntPtr.Zero, jmethod, parms, true));
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => Prim<bool>(Call(jobject, IntPtr.Zero, jmethod, null, true));
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Prim<bool>(Call(jobject, jclass, jmethod, parms, false));
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Prim<bool>(Call(jobject, jclass, jmethod, null, false));
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(IntPtr.Zero, jclass, jmethod, parms, false);
        public static unsafe void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call(IntPtr.Zero, jclass, jmethod, null, false);
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref(Call(IntPtr.Zero, jclass, jmethod, parms, false));
        public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => Ref(Call(IntPtr.Zero, jclass, jmethod, null, false));
        public static unsafe bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod) => Prim<bool>(Call(IntPtr.Zero, jclass, jmethod, null, false));
        public static unsafe long CallStaticLongMethod(IntPtr jclass, IntPtr jmethod) => Prim<long>(Call(IntPtr.Zero, jclass, jmethod, null, false));

        #endregion

        #region Object creation

        /// <summary>Allocates an object of the Java class of a managed type (its nearest [Register]); FinishCreateInstance runs the constructor.</summary>
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) => JavaVM.NewRef(new JObject(JavaVM.ClassOf(type)));
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) => JavaVM.NewRef(new JObject(JavaVM.ClassOf(type)));
        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => JavaVM.NewRef(new JObject(JavaVM.ClassAt(jclass)));
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) => JavaVM.NewRef(new JObject(JavaVM.ClassAt(jclass)));

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
            var o = JavaVM.Resolve(instance);
            JavaVM.Invoke(o, o.Class, "<init>", jniCtorSignature, Decode(jniCtorSignature, constructorParameters), false);
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature) => FinishCreateInstance(instance, jniCtorSignature, null);
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => Call(instance, jclass, constructorId, constructorParameters, false);
        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) => Call(instance, jclass, constructorId, null, false);

        #endregion
    }
}
