// Stand-in for the Android platform: java.lang.Class and java.lang.reflect.Field, for the private fields the code
// opens. A field's values are kept per object.
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        Class(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static Class ForName(string className) => new Class(className);

        public Reflect.Field GetDeclaredField(string name) => new Reflect.Field(name);
    }
}

namespace Java.Lang.Reflect
{
    public sealed class Field : Object
    {
        readonly ConditionalWeakTable<Object, Object> values = new ConditionalWeakTable<Object, Object>();

        internal Field(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Accessible { get; set; }

        public void Set(Object obj, Object value) => values.AddOrUpdate(obj, value);
    }
}
