// Stand-in for the Android platform: android.view.LayoutInflater, building views from the app's layout/NAME.xml files.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly string[] WidgetNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var res = ActivityThread.Resources;
            var path = Path.Combine(res.Dir, "layout", res.GetResourceEntryName(resource).ToLowerInvariant() + ".xml");
            var view = Create(XDocument.Load(path).Root);
            if (root == null)
                return view;
            // Android builds these parameters with root.generateLayoutParams from the element's
            // layout attributes, but this stub uses a fixed MatchParent by WrapContent default and
            // ignores layout_width and layout_height.
            view.LayoutParameters ??= new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (!attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        View Create(XElement element)
        {
            // Every tag is looked up as a view class here, so merge and include, which Android's
            // inflater handles specially, throw InflateException.
            var type = ViewType(element.Name.LocalName);
            var attrs = new XmlAttributeSet(element);
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) is var ctor && ctor != null
                ? ctor.Invoke(new object[] { Context, attrs })
                : Activator.CreateInstance(type, Context));
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Create(child));
            return view;
        }

        /// <summary>A widget's short name (Button, FrameLayout...) or a full class name, matched without case ("androidx.recyclerview.widget.RecyclerView").</summary>
        static Type ViewType(string name) => types.GetOrAdd(name, n =>
        {
            var names = n.Contains('.') ? new[] { n, n.StartsWith("com.") ? n.Substring(4) : n } : WidgetNamespaces.Select(ns => ns + n).ToArray();
            var found = new[] { typeof(View).Assembly, ActivityThread.App }.SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && names.Any(c => string.Equals(t.FullName, c, StringComparison.OrdinalIgnoreCase)));
            return found ?? throw new InflateException("Error inflating class " + n);
        });
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}
