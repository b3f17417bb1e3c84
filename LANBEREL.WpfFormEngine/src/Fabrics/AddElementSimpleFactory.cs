/*
 * Checks whether a XAML element maps to a repeating XML element and, if so, wraps it in a
 * SimpleAddElement; otherwise it returns null.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class AddElementSimpleFactory : IAddElementFabric
    {
        protected IAxeFactory _axeFactory;
        public AddElementSimpleFactory(IAxeFactory axeFactory)
        {
            _axeFactory = axeFactory;
        }

        public IAddElement GetIAddElement(XElement xaml, XElement xml)
        {
            // All three conditions must hold: the element has a Tag, the axe factory has no axe
            // for that tag, and the tag path matches the XML element's chain of parents.
            if (xaml.Attribute(XamlNamespace.XAML_ATR_TAG) != null && _axeFactory.GetAxe(xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value) == null && IsEqualPath(xaml, xml))
            {
                // Only repeated elements qualify: at least one sibling before or after must share
                // the XML element's local name.
                if (xml.ElementsAfterSelf().Any(e => e.Name.LocalName == xml.Name.LocalName) || xml.ElementsBeforeSelf().Any(e => e.Name.LocalName == xml.Name.LocalName))
                {
                    return new SimpleAddElement(xaml);
                }
            }
            return null;
        }

        protected bool IsEqualPath(XElement xaml, XElement xml)
        {
            var parseTag = XamlParsing.ParseTag(xaml);
            var xmlEl = xml;
            // Segments are compared from last to first while climbing parents; for example,
            // segments A, B, C match an element C whose parent is B, which sits under A.
            for (int i = parseTag.Length - 1; i >= 0; i--)
            {
               if (parseTag[i] != xmlEl.Name.LocalName)
               {
                   return false;
               }
                xmlEl = xmlEl.Parent;
            }
            return true;
        }
    }

   
}
