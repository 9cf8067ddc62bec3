// Stand-in for the Android platform: Android.Runtime as Xamarin.Android has it (attributes, handle ownership, peer members).
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
            : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Xamarin.Android updates the resource ID fields here, but in this stub the method does
        /// nothing.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Xamarin.Android wraps the delegate so that exceptions are marshalled across JNI, but
        /// this stub returns the same delegate unchanged.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    /// <summary>A JNI argument for the JNIEnv.Call* entry points: an untagged 8-byte union.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] public readonly bool z;
        [FieldOffset(0)] public readonly int i;
        [FieldOffset(0)] public readonly long j;
        [FieldOffset(0)] public readonly IntPtr l;

        public JValue(IntPtr value) { this = default; l = value; }
        public JValue(int value) { this = default; i = value; }
        public JValue(bool value) { this = default; z = value; }
        public JValue(long value) { this = default; j = value; }
    }
}
