// Stand-in for the Android platform: Java.Interop's JniPeerMembers, the "name.signature" member groups, dispatched by JavaVM.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
    }

    public struct JniObjectReference
    {
        /// <summary>
        /// Only the handle is kept; Java.Interop's JniObjectReference also records whether the
        /// reference is local, global or weak global.
        /// </summary>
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
        /// <summary>
        /// Java.Interop's struct also has byte, char and short fields and constructors, absent
        /// here.
        /// </summary>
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
        /// <summary>
        /// The peer must also be an Android.Runtime.IJavaObject or the cast throws; Java.Interop
        /// takes the handle from the peer's PeerReference.
        /// </summary>
        public JniArgumentValue(IJavaPeerable value) { this = default; l = value == null ? IntPtr.Zero : ((Android.Runtime.IJavaObject)value).Handle; }
    }

    public sealed class JniPeerType
    {
        public JniPeerType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>A global reference to the Java class (the same one for every read).</summary>
        public JniObjectReference PeerReference => new JniObjectReference(JavaVM.FindClass(Name));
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

        /// <summary>The C# class that plays this Java class.</summary>
        internal Type JavaType => JavaVM.JavaType(JniPeerTypeName) ?? throw new TypeLoadException("java.lang.NoClassDefFoundError: " + JniPeerTypeName);

        static object Target(IJavaPeerable self) => JavaVM.Deref(((Android.Runtime.IJavaObject)self).Handle);

        static JniObjectReference Ref(object value) => new JniObjectReference(JavaVM.NewRef(value));

        unsafe object Invoke(string id, IJavaPeerable self, JniArgumentValue* parameters)
        {
            var (name, sig) = JavaVM.Split(id);
            return JavaVM.Invoke(self == null ? null : Target(self), JavaType, name, sig, JavaVM.ReadArgs(sig, parameters));
        }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;
            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            /// <summary>Allocates the Java object: of this class, or of the Java class a managed subclass binds.</summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                var name = declaringType == members.ManagedPeerType ? null : System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.Runtime.RegisterAttribute>(declaringType, false)?.Name;
                return new JniObjectReference(JavaVM.AllocObject(name ?? members.JniPeerTypeName));
            }

            /// <summary>Runs the Java constructor on the object allocated by StartCreateInstance.</summary>
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) =>
                JavaVM.RunConstructor(((Android.Runtime.IJavaObject)self).Handle, constructorSignature, JavaVM.ReadArgs(constructorSignature, parameters));

            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)members.Invoke(encodedMember, self, parameters);
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)members.Invoke(encodedMember, self, parameters);
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Ref(members.Invoke(encodedMember, self, parameters));
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Invoke(encodedMember, self, parameters);
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Ref(members.Invoke(encodedMember, self, parameters));
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;
            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)members.Invoke(encodedMember, null, parameters);
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => (int)members.Invoke(encodedMember, null, parameters);
            public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => Convert.ToInt64(members.Invoke(encodedMember, null, parameters));
            public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => (float)members.Invoke(encodedMember, null, parameters);
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => Ref(members.Invoke(encodedMember, null, parameters));
            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => members.Invoke(encodedMember, null, parameters);
        }

        public sealed class JniInstanceFields
        {
            readonly JniPeerMembers members;
            internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

            object Get(string id, IJavaPeerable self) => JavaVM.GetField(Target(self), null, JavaVM.Split(id).name);
            void Set(string id, IJavaPeerable self, object value) => JavaVM.SetField(Target(self), null, JavaVM.Split(id).name, value);

            public int GetInt32Value(string encodedMember, IJavaPeerable self) => (int)Get(encodedMember, self);
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => (bool)Get(encodedMember, self);
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => Ref(Get(encodedMember, self));
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JavaVM.Deref(value.Handle));
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;
            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            object Get(string id) => JavaVM.GetField(null, members.JavaType, JavaVM.Split(id).name);
            void Set(string id, object value) => JavaVM.SetField(null, members.JavaType, JavaVM.Split(id).name, value);

            public int GetInt32Value(string encodedMember) => (int)Get(encodedMember);
            public bool GetBooleanValue(string encodedMember) => (bool)Get(encodedMember);
            public JniObjectReference GetObjectValue(string encodedMember) => Ref(Get(encodedMember));
            public void SetValue(string encodedMember, int value) => Set(encodedMember, value);
            public void SetValue(string encodedMember, bool value) => Set(encodedMember, value);
            public void SetValue(string encodedMember, JniObjectReference value) => Set(encodedMember, JavaVM.Deref(value.Handle));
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
