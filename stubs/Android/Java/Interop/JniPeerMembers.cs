// Stand-in for the Android platform: Java.Interop's JniPeerMembers, the "name.signature" member groups.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    /// <summary>A JNI argument: one untagged 8-byte union, read by the kind the member's signature names.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] public readonly bool z;
        [FieldOffset(0)] public readonly int i;
        [FieldOffset(0)] public readonly long j;
        [FieldOffset(0)] public readonly float f;
        [FieldOffset(0)] public readonly double d;
        [FieldOffset(0)] public readonly IntPtr l;

        public JniArgumentValue(bool value) { this = default; z = value; }
        public JniArgumentValue(int value) { this = default; i = value; }
        public JniArgumentValue(long value) { this = default; j = value; }
        public JniArgumentValue(float value) { this = default; f = value; }
        public JniArgumentValue(double value) { this = default; d = value; }
        public JniArgumentValue(IntPtr value) { this = default; l = value; }
        public JniArgumentValue(IJavaPeerable value) { this = default; l = value == null ? IntPtr.Zero : ((Android.Runtime.IJavaObject)value).Handle; }
    }

    public sealed class JniPeerType
    {
        public JniPeerType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniPeerType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniPeerType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;
            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => throw new NotImplementedException();
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => throw new NotImplementedException();
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;
            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
            public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
            public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => throw new NotImplementedException();
        }

        public sealed class JniInstanceFields
        {
            readonly JniPeerMembers members;
            internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

            public int GetInt32Value(string encodedMember, IJavaPeerable self) => throw new NotImplementedException();
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => throw new NotImplementedException();
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => throw new NotImplementedException();
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => throw new NotImplementedException();
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) => throw new NotImplementedException();
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => throw new NotImplementedException();
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;
            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            public int GetInt32Value(string encodedMember) => throw new NotImplementedException();
            public bool GetBooleanValue(string encodedMember) => throw new NotImplementedException();
            public JniObjectReference GetObjectValue(string encodedMember) => throw new NotImplementedException();
            public void SetValue(string encodedMember, int value) => throw new NotImplementedException();
            public void SetValue(string encodedMember, bool value) => throw new NotImplementedException();
            public void SetValue(string encodedMember, JniObjectReference value) => throw new NotImplementedException();
        }
    }

    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor == null || !(implementor.Target is TImplementor impl))
                return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
            }
        }
    }
}
