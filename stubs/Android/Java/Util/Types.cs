// Stand-in for the Android platform: java.util types the bindings name.
namespace Java.Util
{
    public interface IComparator : Android.Runtime.IJavaObject
    {
        int Compare(Java.Lang.Object o1, Java.Lang.Object o2);
    }
}

namespace Java.Util.Concurrent.Atomic
{
    /// <summary>
    /// Only Get and Set exist here; the real AtomicBoolean also has CompareAndSet.
    /// </summary>
    public class AtomicBoolean : Java.Lang.Object
    {
        volatile bool value;

        public AtomicBoolean(bool initialValue)
        {
            value = initialValue;
        }

        public bool Get() => value;

        public void Set(bool newValue) => value = newValue;
    }
}
