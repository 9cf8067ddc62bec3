// Stand-in for the Android platform: android.util.AttributeSet, the attributes of one element of a layout file.
using System.Xml.Linq;

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeValue(string namespace_, string name);
    }

    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XElement element;

        public XmlAttributeSet(XElement element)
        {
            this.element = element;
        }

        public int AttributeCount => System.Linq.Enumerable.Count(element.Attributes());

        /// <summary>
        /// Android's AttributeSet returns the attribute's text as stored, but here the value is
        /// first passed through ActivityThread.Resources.Resolve.
        /// </summary>
        public string GetAttributeValue(string namespace_, string name) =>
            Android.App.ActivityThread.Resources.Resolve((string)element.Attribute(XName.Get(name, namespace_ ?? "")));
    }
}
