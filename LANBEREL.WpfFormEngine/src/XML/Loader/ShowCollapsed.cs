/*
 * Makes an element visible by setting the visible value on it and on every ancestor whose
 * Visibility attribute equals the collapsed value.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public class ShowCollapsed : IEnableFormElement 
    {
        public void Enable(XElement xaml)
        {
            var elements = xaml.AncestorsAndSelf()
                .Where(e => e.Attribute(XamlNamespace.XAML_ATR_VISIBILITY) != null && 
                    e.Attribute(XamlNamespace.XAML_ATR_VISIBILITY).Value == XamlNamespace.XAML_VISIBILITY_COLLAPSED)
                .ToList(); //ToList обязателен, чтобы извлечь перечисление независимо
            foreach (var element in elements)
            {
                // Elements whose Visibility has any other value, or that have none, are left
                // unchanged.
                XamlParsing.AddValueToAttributeWithName(element, XamlNamespace.XAML_VISIBILITY_VISIBLE, XamlNamespace.XAML_ATR_VISIBILITY);
            }
        }
    }
}
