// Stand-in for the Android platform: java.lang types the bindings name.
namespace Java.Lang
{
    public interface IComparable : Android.Runtime.IJavaObject
    {
        int CompareTo(Object o);
    }

    public class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public int IntValue() => Value;
    }
}
