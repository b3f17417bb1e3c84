/*
 * Writes an XSD info element into an attribute of a XAML element. If the element has an
 * exchange-info attribute, its value is first copied into the info's use attribute.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XSD;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class AddDefaultInfoXaml : IRegXsdInfo
    {
        private XElement _element;
        private string _atrPath;

        public AddDefaultInfoXaml(XElement xaml, string path)
        {
            _element = xaml;
            _atrPath = path;
        }

        public void AddInfo(XElement info)
        {
            // The attribute is matched by local name only, so it is found in any namespace.
            var defAtr = _element.Attributes().FirstOrDefault(e => e.Name.LocalName == XamlNamespace.XAML_NAME_EX_XSDEXCHANGEINFO);
            if (defAtr != null)
            {
                // This changes the caller's info element, and info must already have the XSD use
                // attribute.
                info.Attribute(XSDNamespace.XSD_USE).Value = defAtr.Value;
            }
            XamlParsing.AddValueToAttributeWithName(_element, info.ToString(), _atrPath);
        }
    }
}
