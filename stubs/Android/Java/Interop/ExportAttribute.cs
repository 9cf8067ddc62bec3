// Stand-in for the Android platform: Java.Interop.ExportAttribute (Mono.Android.Export).
using System;

namespace Java.Interop
{
    /// <summary>
    /// Java.Interop's ExportAttribute also has Throws and SuperArgumentsString, absent here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
