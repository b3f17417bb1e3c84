/*
 * Marks the nearest ExTab or SectionTabControl at or above the element by setting its loaded-data
 * attribute to true; when there is none, nothing changes.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public class TabEnable : IEnableFormElement
    {
        public void Enable(XElement xaml)
        {
            var exTabElement = xaml.AncestorsAndSelf().FirstOrDefault(e => e.Name == XamlNamespace.XAML_EX_TAB || e.Name == XamlNamespace.XAML_SECTIONTABCONTROL);
            if (exTabElement != null)
            {
                XamlParsing.AddValueToAttributeWithName(exTabElement, XamlNamespace.XAML_VALUE_TRUE, XamlNamespace.XAML_ISLOADEDDATA);
            }
        }
    }
}
