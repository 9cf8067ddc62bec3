// Stand-in for the Android platform: Android.Runtime's JavaList, JavaDictionary and JavaArray, live views over Java collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>A java.util.ArrayList seen from managed code: reads and writes go to the Java list; elements are converted.</summary>
    public class JavaList : Java.Lang.Object, IList
    {
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        internal IList Items => (IList)JavaVM.Deref(Handle);

        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaList(handle, transfer);

        /// <summary>A new local reference to a Java list: the list itself for a view, a new ArrayList otherwise.</summary>
        public static IntPtr ToLocalJniHandle(IList items) =>
            items == null ? IntPtr.Zero : JavaVM.NewRef(items is JavaList view ? view.Items : new List<object>(items.Cast<object>().Select(JavaVM.ToJava)));

        public object this[int index] { get => JavaVM.FromJava(Items[index], typeof(object)); set => Items[index] = JavaVM.ToJava(value); }
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public int Add(object value) => Items.Add(JavaVM.ToJava(value));
        public void Clear() => Items.Clear();
        public bool Contains(object value) => Items.Contains(JavaVM.ToJava(value));
        public int IndexOf(object value) => Items.IndexOf(JavaVM.ToJava(value));
        public void Insert(int index, object value) => Items.Insert(index, JavaVM.ToJava(value));
        public void Remove(object value) => Items.Remove(JavaVM.ToJava(value));
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void CopyTo(Array array, int index) { foreach (var item in this) array.SetValue(item, index++); }
        public IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    public class JavaList<T> : JavaList, IList<T>
    {
        public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaList<T>(handle, transfer);

        public static IntPtr ToLocalJniHandle(IList<T> items) => JavaList.ToLocalJniHandle(items == null ? null : items as IList ?? items.ToList());

        public new T this[int index] { get => (T)JavaVM.FromJava(Items[index], typeof(T)); set => Items[index] = JavaVM.ToJava(value); }
        public void Add(T item) => Items.Add(JavaVM.ToJava(item));
        public bool Contains(T item) => Items.Contains(JavaVM.ToJava(item));
        public int IndexOf(T item) => Items.IndexOf(JavaVM.ToJava(item));
        public void Insert(int index, T item) => Items.Insert(index, JavaVM.ToJava(item));
        public bool Remove(T item) { int i = IndexOf(item); if (i >= 0) RemoveAt(i); return i >= 0; }
        public void CopyTo(T[] array, int index) { foreach (var item in this) array[index++] = item; }
        public new IEnumerator<T> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    /// <summary>A java.util.HashMap seen from managed code: reads and writes go to the Java map; keys and values are converted.</summary>
    public class JavaDictionary : Java.Lang.Object, IDictionary
    {
        public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        IDictionary Map => (IDictionary)JavaVM.Deref(Handle);

        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaDictionary(handle, transfer);

        public static IntPtr ToLocalJniHandle(IDictionary dictionary)
        {
            if (dictionary == null)
                return IntPtr.Zero;
            if (dictionary is JavaDictionary view)
                return JavaVM.NewRef(view.Map);
            var map = new Dictionary<object, object>();
            foreach (DictionaryEntry e in dictionary)
                map[JavaVM.ToJava(e.Key)] = JavaVM.ToJava(e.Value);
            return JavaVM.NewRef(map);
        }

        public object this[object key] { get => JavaVM.FromJava(Map.Contains(JavaVM.ToJava(key)) ? Map[JavaVM.ToJava(key)] : null, typeof(object)); set => Map[JavaVM.ToJava(key)] = JavaVM.ToJava(value); }
        /// <summary>
        /// Xamarin's JavaDictionary gives a live view of the Java key set, but this stub returns a
        /// converted copy, so later changes to the map are not reflected in it.
        /// </summary>
        public ICollection Keys => Map.Keys.Cast<object>().Select(k => JavaVM.FromJava(k, typeof(object))).ToList();
        public ICollection Values => Map.Values.Cast<object>().Select(v => JavaVM.FromJava(v, typeof(object))).ToList();
        public int Count => Map.Count;
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public void Add(object key, object value) => Map.Add(JavaVM.ToJava(key), JavaVM.ToJava(value));
        public void Clear() => Map.Clear();
        public bool Contains(object key) => Map.Contains(JavaVM.ToJava(key));
        public void Remove(object key) => Map.Remove(JavaVM.ToJava(key));
        public void CopyTo(Array array, int index) { foreach (DictionaryEntry e in this) array.SetValue(e, index++); }
        public IDictionaryEnumerator GetEnumerator() =>
            Map.Keys.Cast<object>().ToDictionary(k => JavaVM.FromJava(k, typeof(object)), k => JavaVM.FromJava(Map[k], typeof(object))).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Xamarin's JavaDictionary&lt;K, V&gt; also implements IDictionary&lt;K, V&gt;, but this stub
    /// offers only the untyped members it inherits and a typed ToLocalJniHandle.
    /// </summary>
    public class JavaDictionary<K, V> : JavaDictionary
    {
        public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) =>
            JavaDictionary.ToLocalJniHandle(dictionary == null ? null : dictionary as IDictionary ?? new Dictionary<K, V>(dictionary));
    }

    /// <summary>A Java array seen from managed code: reads and writes go to the Java array; elements are converted.</summary>
    public class JavaArray<T> : Java.Lang.Object, IList<T>
    {
        public JavaArray(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        Array Items => (Array)JavaVM.Deref(Handle);

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            handle == IntPtr.Zero ? null : new JavaArray<T>(handle, transfer);

        public static IntPtr ToLocalJniHandle(IList<T> value) =>
            value == null ? IntPtr.Zero : value is JavaArray<T> view ? JavaVM.NewRef(view.Items) : JNIEnv.NewArray(value.ToArray());

        public T this[int index] { get => (T)JavaVM.FromJava(Items.GetValue(index), typeof(T)); set => Items.SetValue(JavaVM.ToJava(value), index); }
        public int Count => Items.Length;
        public bool IsReadOnly => false;
        public int IndexOf(T item) => Array.IndexOf(Items, JavaVM.ToJava(item));
        public bool Contains(T item) => IndexOf(item) >= 0;
        public void CopyTo(T[] array, int index) { foreach (var item in this) array[index++] = item; }
        public IEnumerator<T> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Add(T item) => throw new NotSupportedException();
        public void Clear() => throw new NotSupportedException();
        public void Insert(int index, T item) => throw new NotSupportedException();
        public bool Remove(T item) => throw new NotSupportedException();
        public void RemoveAt(int index) => throw new NotSupportedException();
    }
}
