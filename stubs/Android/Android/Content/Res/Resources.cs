// Stand-in for the Android platform: android.content.res.Resources and AssetManager over the app's
// Resources/ and Assets/ folders beside its assembly; numbers map to names through the app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        readonly Type resourceClass;
        readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        Dictionary<string, string> values;

        internal Resources(Assembly app)
        {
            resourceClass = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            var root = Path.GetDirectoryName(app.Location);
            Dir = Path.Combine(root, "Resources");
            Assets = new AssetManager(Path.Combine(root, "Assets"));
        }

        public AssetManager Assets { get; }

        /// <summary>The phone's screen: 1080 x 1920 pixels.</summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920 };

        /// <summary>The folder that holds layout/, values/ and drawable/.</summary>
        internal string Dir { get; }

        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            ["id"] = "Id", ["layout"] = "Layout", ["string"] = "String", ["drawable"] = "Drawable", ["dimen"] = "Dimension",
            ["anim"] = "Animation", ["style"] = "Style", ["font"] = "Font", ["mipmap"] = "Mipmap", ["color"] = "Color",
        };

        Dictionary<string, int> Table(string kind)
        {
            if (!ids.TryGetValue(kind, out var table))
            {
                var fields = resourceClass?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0];
                ids[kind] = table = fields.Where(f => f.IsLiteral && f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetRawConstantValue());
            }
            return table;
        }

        /// <summary>The number of the app's resource of that type and name (e.g. "sign_in_button", "id"), or 0.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) =>
            Kinds.TryGetValue(defType, out var kind) && Table(kind).TryGetValue(name, out var id) ? id : 0;

        /// <summary>The name of a resource number, e.g. "activity_welcome".</summary>
        public string GetResourceEntryName(int resid) =>
            Kinds.Values.Select(k => Table(k).FirstOrDefault(kv => kv.Value == resid).Key).FirstOrDefault(n => n != null)
            ?? throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));

        /// <summary>A name the layout names but the app's Resource class lacks is an error, as aapt would make it.</summary>
        internal int Require(string name, string defType) =>
            GetIdentifier(name, defType, null) is int id && id != 0 ? id : throw new NotFoundException($"No resource {defType}/{name} in the app's Resource class");

        /// <summary>A value from values/*.xml, e.g. Value("string", "app_name").</summary>
        internal string Value(string type, string name)
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                var folder = Path.Combine(Dir, "values");
                if (Directory.Exists(folder))
                    foreach (var file in Directory.GetFiles(folder, "*.xml"))
                        foreach (var e in XDocument.Load(file).Root.Elements())
                            values[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e.Value;
            }
            return values.TryGetValue(type + "/" + name, out var v) ? v : null;
        }

        /// <summary>A layout attribute's value with @string/... references looked up.</summary>
        internal string Resolve(string attribute) =>
            attribute != null && attribute.StartsWith("@string/") ? Value("string", attribute.Substring(8)) : attribute;

        public string GetString(int id) => Value("string", GetResourceEntryName(id)) ?? "";

        /// <summary>A dimension from values/*.xml in pixels, rounded (the phone's screen has 1 pixel per dp and sp).</summary>
        public int GetDimensionPixelSize(int id)
        {
            var value = Value("dimen", GetResourceEntryName(id)) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a dimension");
            var number = System.Text.RegularExpressions.Regex.Match(value, @"^-?[\d.]+").Value;
            return (int)Math.Round(float.Parse(number, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>A dimension from values/*.xml in pixels, not rounded.</summary>
        public float GetDimension(int id)
        {
            var value = Value("dimen", GetResourceEntryName(id)) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a dimension");
            return float.Parse(System.Text.RegularExpressions.Regex.Match(value, @"^-?[\d.]+").Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        readonly string dir;

        internal AssetManager(string dir)
        {
            this.dir = dir;
        }

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(dir, fileName));
    }
}
