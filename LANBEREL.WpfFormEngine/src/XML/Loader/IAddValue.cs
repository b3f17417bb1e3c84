/*
 * Adds a value to a XAML element from an XML element, an attribute or plain text.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public interface IAddValue
    {
        void AddValue(XElement xaml, XElement xml);
        void AddValue(XElement xaml, XAttribute atrXml);
        void AddValue(XElement xaml, string value);
    }
}
