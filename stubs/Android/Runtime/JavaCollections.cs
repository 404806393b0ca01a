// Stand-in for Mono.Android's JavaCollection, JavaList, JavaSet, JavaArray, InputStreamAdapter
// and InputStreamInvoker: managed views of the collections, arrays and streams that the Java
// side (JavaVM.cs) holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Android.Runtime
{
    /// <summary>A managed view of a Java object.</summary>
    interface IJavaView
    {
        JObject Java { get; }
    }

    /// <summary>Live view of a java.util collection: reads and changes go to the Java side's list.</summary>
    public class JavaCollection<T> : Collection<T>, IJavaView
    {
        readonly JObject java;

        /// <summary>
        /// Only a Java object whose Value is a List&lt;object&gt; can be viewed; any other value
        /// throws InvalidCastException, unlike Mono.Android, which calls java.util.Collection
        /// methods on any collection.
        /// </summary>
        internal JavaCollection(JObject java) : base(new View((List<object>)java.Value))
        {
            this.java = java;
        }

        JObject IJavaView.Java => java;

        public static JavaCollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaVM.Take(handle, transfer, o => new JavaCollection<T>(o));
        }

        /// <summary>A Java collection with the items; a view hands on the collection it shows.</summary>
        public static IntPtr ToLocalJniHandle(IEnumerable items)
        {
            if (items == null)
                return IntPtr.Zero;
            return JavaVM.NewRef(items is IJavaView v ? v.Java : JavaVM.NewList(items.Cast<object>().Select(JavaVM.ToJava)));
        }

        /// <summary>The Java list seen as T items.</summary>
        sealed class View : IList<T>
        {
            readonly List<object> items;

            public View(List<object> items)
            {
                this.items = items;
            }

            public T this[int index]
            {
                get { return (T)JavaVM.ToManaged(items[index], typeof(T)); }
                set { items[index] = JavaVM.ToJava(value); }
            }

            public int Count => items.Count;
            public bool IsReadOnly => false;
            public void Add(T item) => items.Add(JavaVM.ToJava(item));
            public void Clear() => items.Clear();
            public bool Contains(T item) => IndexOf(item) >= 0;
            public int IndexOf(T item) => items.IndexOf(JavaVM.ToJava(item));
            public void Insert(int index, T item) => items.Insert(index, JavaVM.ToJava(item));
            public void RemoveAt(int index) => items.RemoveAt(index);
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

            public bool Remove(T item)
            {
                int index = IndexOf(item);
                if (index >= 0)
                    items.RemoveAt(index);
                return index >= 0;
            }

            public void CopyTo(T[] array, int arrayIndex)
            {
                foreach (var item in this)
                    array[arrayIndex++] = item;
            }

            public IEnumerator<T> GetEnumerator()
            {
                for (int i = 0; i < items.Count; i++)
                    yield return this[i];
            }
        }
    }

    public class JavaList<T> : JavaCollection<T>
    {
        internal JavaList(JObject java) : base(java)
        {
        }

        public static new JavaList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaVM.Take(handle, transfer, o => new JavaList<T>(o));
        }
    }

    /// <summary>
    /// Add appends an item even when it is already present, because the set is backed by a list,
    /// unlike Mono.Android, whose Add goes to java.util.Set.add and skips duplicates.
    /// </summary>
    public class JavaSet<T> : JavaCollection<T>
    {
        internal JavaSet(JObject java) : base(java)
        {
        }

        public static new JavaSet<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaVM.Take(handle, transfer, o => new JavaSet<T>(o));
        }
    }

    public class JavaList : JavaList<object>
    {
        internal JavaList(JObject java) : base(java)
        {
        }

        public static new JavaList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaVM.Take(handle, transfer, o => new JavaList(o));
        }
    }

    public class JavaSet : JavaSet<object>
    {
        internal JavaSet(JObject java) : base(java)
        {
        }

        public static new JavaSet FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JavaVM.Take(handle, transfer, o => new JavaSet(o));
        }
    }

    /// <summary>Java arrays as managed copies.</summary>
    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return (T[])JNIEnv.GetArray(handle, transfer, typeof(T));
        }

        public static IntPtr ToLocalJniHandle(IList<T> value)
        {
            return JNIEnv.NewArray(value?.ToArray());
        }
    }

    /// <summary>A managed stream handed to Java as a java.io.InputStream.</summary>
    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream value)
        {
            return value == null ? IntPtr.Zero : JavaVM.NewRef(new JObject(JavaVM.Class("java/io/InputStream"), value));
        }
    }

    /// <summary>A java.io.InputStream from Java as a managed stream.</summary>
    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            // Only a Java object whose Value is a managed Stream converts; any other throws
            // InvalidCastException, unlike Mono.Android, which reads any java.io.InputStream
            // through Java calls.
            return JavaVM.Take(handle, transfer, o => (Stream)o.Value);
        }
    }
}
