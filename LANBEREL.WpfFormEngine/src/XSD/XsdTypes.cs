/*
 * Gathers a schema's top-level complexType and simpleType elements, matched by local name only,
 * into the static list, which each call replaces and returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XSD
{
    public static class XsdTypes
    {
        public static List<XElement> list;
        public static List<XElement> ListOfTypes(XDocument xsd)
        {
            list = xsd.Root.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_COMPLEXTYPE || e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE).ToList();
            return list;
        }
    }
}
