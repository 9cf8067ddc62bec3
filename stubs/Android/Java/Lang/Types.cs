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

namespace Java.Lang
{
    public interface IRunnable : Android.Runtime.IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly System.Action action;

        public Runnable(System.Action action)
        {
            this.action = action;
        }

        public void Run() => action();
    }

    public class String : Object
    {
        readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => value;
    }
}
