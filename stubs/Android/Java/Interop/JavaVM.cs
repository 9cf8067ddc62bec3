// Stand-in for the Java VM behind JNI: a heap of Java-side objects by handle, classes from a class path, member dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>Marks a C# class (or interface) that plays the named Java class on the Java side of the JNI stand-in.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class JavaClassAttribute : Attribute
    {
        public JavaClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The Java side of JNI. A handle (a local or global reference) names an object of the heap: a Java-side object
    /// (an instance of a [JavaClass] class), a string, a boxed primitive, an ArrayList (List&lt;object&gt;), a HashMap
    /// (Dictionary&lt;object, object&gt;), an array, a class, or a managed Java.Lang.Object that is its own Java object
    /// (the platform stand-ins, and managed implementors of Java interfaces).
    /// Java-side classes are looked up by their Java name in the assemblies named by ClassPath, loaded by name as a JVM
    /// loads its class path: this assembly cannot reference them, since they reference it. The audio library's Java side
    /// is the assembly "Afaudiolib", which the binding project references, so it sits beside every program that uses it.
    /// </summary>
    public static unsafe class JavaVM
    {
        public static readonly List<string> ClassPath = new List<string> { "Afaudiolib" };

        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> heap = new Dictionary<IntPtr, object>();
        static readonly ConditionalWeakTable<object, WeakReference<Java.Lang.Object>> peers = new ConditionalWeakTable<object, WeakReference<Java.Lang.Object>>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<string, Type> javaTypes = new Dictionary<string, Type>();
        static readonly Dictionary<string, List<Type>> boundTypes = new Dictionary<string, List<Type>>();
        static readonly Dictionary<(Type, string), MethodBase> methods = new Dictionary<(Type, string), MethodBase>();
        static readonly List<(IntPtr cls, string name, string sig)> memberIds = new List<(IntPtr, string, string)>();
        static long lastHandle = 0x10000;
        static bool classPathLoaded;
        static int scannedAssemblies;

        /// <summary>The Java object behind a managed implementor, until SetHandle makes the implementor its own Java object.</summary>
        sealed class Acw
        {
        }

        sealed class JavaClass
        {
            public string Name;
            public Type Type;
        }

        // --- References ---

        public static IntPtr NewRef(object target)
        {
            if (target == null)
                return IntPtr.Zero;
            lock (gate)
            {
                var handle = new IntPtr(lastHandle += 8);
                heap[handle] = target;
                return handle;
            }
        }

        public static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
            {
                if (heap.TryGetValue(handle, out var target))
                    return target;
            }
            throw new InvalidOperationException($"JNI ERROR: use of deleted or invalid reference 0x{handle.ToInt64():x}");
        }

        public static void DeleteRef(IntPtr handle)
        {
            lock (gate)
                heap.Remove(handle);
        }

        // --- Classes ---

        /// <summary>A global reference to the class object of that Java name (the same one each time).</summary>
        public static IntPtr FindClass(string name)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(name, out var handle))
                    classes[name] = handle = NewRef(new JavaClass { Name = name, Type = JavaType(name) });
                return handle;
            }
        }

        /// <summary>The C# class that plays that Java class, or null.</summary>
        public static Type JavaType(string name)
        {
            lock (gate)
            {
                if (!classPathLoaded)
                {
                    classPathLoaded = true;
                    foreach (var assembly in ClassPath)
                    {
                        try
                        {
                            foreach (var type in Assembly.Load(assembly).GetTypes())
                                if (type.GetCustomAttribute<JavaClassAttribute>() is JavaClassAttribute a)
                                    javaTypes[a.Name] = type;
                        }
                        catch (FileNotFoundException)
                        {
                        }
                    }
                }
                javaTypes.TryGetValue(name, out var found);
                return found;
            }
        }

        static Type JavaTypeOrThrow(string name) =>
            JavaType(name) ?? throw new TypeLoadException("java.lang.NoClassDefFoundError: " + name);

        /// <summary>The Java name of a C# type that plays or binds a Java class (null when it is neither).</summary>
        static string JavaName(Type type)
        {
            if (type == typeof(string)) return "java/lang/String";
            if (type == typeof(object)) return "java/lang/Object";
            if (type == typeof(List<object>)) return "java/util/ArrayList";
            if (type == typeof(Dictionary<object, object>)) return "java/util/HashMap";
            for (var t = type; t != null; t = t.BaseType)
            {
                var name = t.GetCustomAttribute<JavaClassAttribute>(false)?.Name ?? t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                if (name != null)
                    return name;
            }
            return null;
        }

        static string ClassName(object target) => target switch
        {
            JavaClass _ => "java/lang/Class",
            int _ => "java/lang/Integer",
            long _ => "java/lang/Long",
            bool _ => "java/lang/Boolean",
            float _ => "java/lang/Float",
            double _ => "java/lang/Double",
            Array a => "[" + Descriptor(a.GetType().GetElementType()),
            _ => JavaName(target.GetType()) ?? "java/lang/Object",
        };

        static string Descriptor(Type t) =>
            t == typeof(int) ? "I" : t == typeof(bool) ? "Z" : t == typeof(long) ? "J" : t == typeof(float) ? "F" : t == typeof(double) ? "D" : "L" + (JavaName(t) ?? "java/lang/Object") + ";";

        /// <summary>Managed binding classes ([Register("java/name")] Java.Lang.Object subclasses) of that Java class.</summary>
        static List<Type> BoundTypes(string name)
        {
            lock (gate)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (assemblies.Length != scannedAssemblies)
                {
                    scannedAssemblies = assemblies.Length;
                    boundTypes.Clear();
                    var self = typeof(JavaVM).Assembly;
                    foreach (var assembly in assemblies.Where(a => !a.IsDynamic && (a == self || a.GetReferencedAssemblies().Any(r => r.Name == self.GetName().Name))))
                    {
                        Type[] types;
                        try { types = assembly.GetTypes(); }
                        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                        foreach (var t in types)
                        {
                            if (t.IsClass && typeof(Java.Lang.Object).IsAssignableFrom(t) && t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r)
                            {
                                if (!boundTypes.TryGetValue(r.Name, out var list))
                                    boundTypes[r.Name] = list = new List<Type>();
                                list.Add(t);
                            }
                        }
                    }
                }
                return boundTypes.TryGetValue(name, out var found) ? found : new List<Type>();
            }
        }

        // --- Objects ---

        /// <summary>Allocates an object of that Java class without running a constructor (JNI AllocObject).</summary>
        public static IntPtr AllocObject(string className)
        {
            var type = JavaType(className);
            if (type == null && className.StartsWith("mono/"))
                return NewRef(new Acw());
            return NewRef(RuntimeHelpers.GetUninitializedObject(type ?? JavaTypeOrThrow(className)));
        }

        /// <summary>Runs the constructor of that signature on an allocated Java-side object.</summary>
        public static void RunConstructor(IntPtr handle, string signature, object[] args)
        {
            var target = Deref(handle);
            if (target is Java.Lang.Object)
                return;
            Call(FindMethod(target.GetType(), "<init>", signature), target, args);
        }

        /// <summary>The managed peer of a Java object: the one it already has, or a new one of the fittest bound type.</summary>
        public static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type want)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = Deref(handle);
            var peer = target as Java.Lang.Object ?? FindPeer(target);
            if (peer != null && want.IsInstanceOfType(peer))
            {
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    DeleteRef(handle);
                return peer;
            }
            return Activator.CreateInstance(PeerType(target, want), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { handle, transfer }, null);
        }

        static Java.Lang.Object FindPeer(object target)
        {
            lock (gate)
                return peers.TryGetValue(target, out var weak) && weak.TryGetTarget(out var peer) ? peer : null;
        }

        static Type PeerType(object target, Type want)
        {
            Type type = target switch
            {
                string _ => typeof(Java.Lang.String),
                int _ => typeof(Java.Lang.Integer),
                IList _ when !(target is Array) => typeof(JavaList),
                IDictionary _ => typeof(JavaDictionary),
                _ => null,
            };
            if (type != null && want.IsAssignableFrom(type))
                return type;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var name = t.GetCustomAttribute<JavaClassAttribute>(false)?.Name;
                var bound = name == null ? null : BoundTypes(name).FirstOrDefault(b => !b.IsAbstract && want.IsAssignableFrom(b));
                if (bound != null)
                    return bound;
            }
            // An interface gets its invoker, named by the connector of the interface's Register attribute.
            var connector = want.IsInterface ? want.GetCustomAttribute<RegisterAttribute>()?.Connector : null;
            if (!string.IsNullOrEmpty(connector))
                return want.Assembly.GetType(connector.Split(',')[0].Replace('/', '+'), true);
            if (!want.IsAbstract && !want.IsInterface)
                return want;
            throw new InvalidCastException($"Unable to convert instance of type '{ClassName(target).Replace('/', '.')}' to type '{want.FullName}'.");
        }

        /// <summary>
        /// Java.Lang.Object.SetHandle: the peer takes a global reference of its own (taking over a local one when told to)
        /// and becomes the peer of that Java object. A managed implementor becomes its own Java object here.
        /// </summary>
        internal static IntPtr Bind(Java.Lang.Object peer, IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return IntPtr.Zero;
            lock (gate)
            {
                var target = Deref(handle);
                if (target is Acw)
                    heap[handle] = target = peer;
                var global = transfer == JniHandleOwnership.TransferGlobalRef ? handle : NewRef(target);
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    heap.Remove(handle);
                if (!(target is Java.Lang.Object) && FindPeer(target) == null)
                    peers.AddOrUpdate(target, new WeakReference<Java.Lang.Object>(peer));
                return global;
            }
        }

        // --- Conversions between Java values and managed values ---

        /// <summary>The Java value of a managed value: a peer's Java object; strings and primitives stay as they are.</summary>
        public static object ToJava(object value) => value is IJavaObject o ? Deref(o.Handle) : value;

        /// <summary>The managed value of a Java value, as the managed type wants it (peers for Java objects).</summary>
        public static object FromJava(object value, Type want)
        {
            if (value == null)
                return want.IsValueType ? Activator.CreateInstance(want) : null;
            if (want == typeof(string))
                return value as string ?? value.ToString();
            if (want.IsPrimitive)
                return Convert.ChangeType(value, want);
            if (want == typeof(object) && (value is string || value.GetType().IsPrimitive))
                return value;
            return GetObject(NewRef(value), JniHandleOwnership.TransferLocalRef, want == typeof(object) ? typeof(Java.Lang.Object) : want);
        }

        /// <summary>For the Java side: the managed peer of one of its objects.</summary>
        public static Java.Lang.Object ToPeer(object value) => (Java.Lang.Object)FromJava(value, typeof(Java.Lang.Object));

        /// <summary>The managed array of a Java array (elements converted), or null.</summary>
        public static Array ToManagedArray(object javaArray, Type elementType)
        {
            if (!(javaArray is Array source))
                return null;
            var result = Array.CreateInstance(elementType, source.Length);
            for (int i = 0; i < source.Length; i++)
                result.SetValue(FromJava(source.GetValue(i), elementType), i);
            return result;
        }

        /// <summary>The Java element type for a managed element type: primitives and strings stay, peers become their Java class.</summary>
        public static Type JavaElementType(Type managed)
        {
            if (managed.IsPrimitive || managed == typeof(string))
                return managed;
            var name = typeof(Java.Lang.Object).IsAssignableFrom(managed) ? managed.GetCustomAttribute<RegisterAttribute>(false)?.Name : null;
            return (name == null ? null : JavaType(name)) ?? typeof(object);
        }

        // --- Signatures and arguments ---

        /// <summary>Splits "name.signature" at the first dot.</summary>
        public static (string name, string sig) Split(string id)
        {
            int dot = id.IndexOf('.');
            return (id.Substring(0, dot), id.Substring(dot + 1));
        }

        /// <summary>The parameter descriptors of a method signature "(…)R".</summary>
        public static List<string> Params(string sig)
        {
            var list = new List<string>();
            int i = sig.IndexOf('(') + 1;
            while (sig[i] != ')')
            {
                int start = i;
                while (sig[i] == '[')
                    i++;
                if (sig[i] == 'L')
                    i = sig.IndexOf(';', i);
                list.Add(sig.Substring(start, ++i - start));
            }
            return list;
        }

        /// <summary>
        /// Reads an argument block (JniArgumentValue or JValue: untagged 8-byte unions) by the kinds of the signature:
        /// primitives as their kind, references as the heap objects they name.
        /// </summary>
        public static object[] ReadArgs(string sig, void* args)
        {
            var kinds = Params(sig);
            var values = new object[kinds.Count];
            for (int n = 0; n < kinds.Count; n++)
            {
                byte* p = (byte*)args + 8 * n;
                values[n] = kinds[n][0] switch
                {
                    'Z' => *p != 0,
                    'B' => *(sbyte*)p,
                    'C' => *(char*)p,
                    'S' => *(short*)p,
                    'I' => *(int*)p,
                    'J' => *(long*)p,
                    'F' => *(float*)p,
                    'D' => *(double*)p,
                    _ => Deref(*(IntPtr*)p),
                };
            }
            return values;
        }

        // --- Dispatch ---

        /// <summary>
        /// Calls a Java method: on a Java-side object (or class, when target is null) the C# member that plays it;
        /// on a managed Java.Lang.Object the managed method registered with that name and signature (a callback).
        /// Returns the Java value.
        /// </summary>
        public static object Invoke(object target, Type type, string name, string sig, object[] args)
        {
            if (target is Java.Lang.Object peer)
                return InvokeManaged(peer, name, sig, args);
            return Call(FindMethod(target?.GetType() ?? type, name, sig), target, args);
        }

        /// <summary>For the Java side: calls a Java method on any Java object, e.g. a listener that managed code implements.</summary>
        public static object CallMethod(object target, string name, string sig, params object[] args) =>
            Invoke(target, null, name, sig, args);

        static object InvokeManaged(Java.Lang.Object peer, string name, string sig, object[] args)
        {
            var type = peer.GetType();
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Concat(type.GetInterfaces().SelectMany(i => i.GetMethods()))
                .FirstOrDefault(m => m.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == name && r.Signature == sig)
                ?? throw new MissingMethodException($"java.lang.AbstractMethodError: {type.FullName}.{name}{sig}");
            var ps = method.GetParameters();
            var values = args.Select((a, i) => FromJava(a, ps[i].ParameterType)).ToArray();
            return ToJava(Call(method, peer, values));
        }

        static object Call(MethodBase method, object target, object[] args)
        {
            var ps = method.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] != null && ps[i].ParameterType.IsPrimitive && args[i].GetType() != ps[i].ParameterType)
                    args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
            try
            {
                return method.Invoke(method.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The C# method (or constructor, "&lt;init&gt;") that plays a Java method: same name, the parameters that fit the signature best.</summary>
        static MethodBase FindMethod(Type type, string name, string sig)
        {
            lock (gate)
            {
                if (methods.TryGetValue((type, name + sig), out var found))
                    return found;
                var kinds = Params(sig);
                var candidates = name == "<init>"
                    ? type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Cast<MethodBase>()
                    : Hierarchy(type).SelectMany(t => t.GetMethods(All)).Where(m => m.Name == name);
                found = candidates
                    .Select(m => (m, score: Score(kinds, m.GetParameters())))
                    .Where(c => c.score >= 0)
                    .OrderByDescending(c => c.score)
                    .Select(c => c.m)
                    .FirstOrDefault()
                    ?? throw new MissingMethodException($"java.lang.NoSuchMethodError: {JavaName(type)}.{name}{sig}");
                return methods[(type, name + sig)] = found;
            }
        }

        static IEnumerable<Type> Hierarchy(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                yield return t;
        }

        static int Score(List<string> kinds, ParameterInfo[] ps)
        {
            if (kinds.Count != ps.Length)
                return -1;
            int score = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                int fit = Fit(kinds[i], ps[i].ParameterType);
                if (fit < 0)
                    return -1;
                score += fit;
            }
            return score;
        }

        static int Fit(string kind, Type p)
        {
            if (kind[0] == '[')
                return p.IsArray ? 2 : p == typeof(object) ? 1 : -1;
            if (kind[0] != 'L')
                return Descriptor(p) == kind ? 3 : -1;
            if (p.IsPrimitive)
                return -1;
            if (p == typeof(object))
                return 1;
            string name = kind.Substring(1, kind.Length - 2);
            return JavaName(p) == name ? 3 : name.Substring(name.LastIndexOfAny(new[] { '/', '$' }) + 1) == p.Name ? 2 : -1;
        }

        static FieldInfo FindField(Type type, string name)
        {
            foreach (var t in Hierarchy(type))
                if (t.GetField(name, All) is FieldInfo field)
                    return field;
            throw new MissingFieldException($"java.lang.NoSuchFieldError: {JavaName(type)}.{name}");
        }

        /// <summary>Reads a Java field (static when target is null).</summary>
        public static object GetField(object target, Type type, string name) =>
            FindField(target?.GetType() ?? type, name).GetValue(target);

        /// <summary>Writes a Java field (static when target is null).</summary>
        public static void SetField(object target, Type type, string name, object value)
        {
            var field = FindField(target?.GetType() ?? type, name);
            if (value != null && field.FieldType.IsPrimitive)
                value = Convert.ChangeType(value, field.FieldType);
            field.SetValue(target, value);
        }

        // --- JNIEnv's class-based entry points: member ids, instance checks ---

        internal static IntPtr MemberId(IntPtr cls, string name, string sig)
        {
            lock (gate)
            {
                memberIds.Add((cls, name, sig));
                return new IntPtr(memberIds.Count);
            }
        }

        internal static (Type type, string name, string sig) Member(IntPtr id)
        {
            lock (gate)
            {
                var m = memberIds[(int)id - 1];
                return (((JavaClass)Deref(m.cls)).Type, m.name, m.sig);
            }
        }

        internal static string ClassNameOf(IntPtr handle) => ClassName(Deref(handle));

        internal static bool IsInstanceOf(IntPtr obj, IntPtr cls)
        {
            var target = Deref(obj);
            var c = (JavaClass)Deref(cls);
            if (c.Type != null && c.Type.IsInstanceOfType(target))
                return true;
            var type = target.GetType();
            return Hierarchy(type).Concat(type.GetInterfaces()).Any(t => JavaName(t) == c.Name);
        }
    }
}
