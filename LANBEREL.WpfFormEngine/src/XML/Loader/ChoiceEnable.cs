/*
 * Selects the choice branch that contains a XAML element. It finds the nearest ExGroup at or above
 * the element, and if that group's parent is an ExChoice not in static mode, it marks this group
 * selected and every sibling ExGroup unselected.
 */
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public class ChoiceEnable : IEnableFormElement
    {
        public void Enable(XElement xaml)
        {
            var exChoiceGroupParent = xaml.AncestorsAndSelf().FirstOrDefault(e => e.Name == XamlNamespace.XAML_EX_GROUP);
            if (exChoiceGroupParent != null && exChoiceGroupParent.Parent.Name == XamlNamespace.XAML_EX_CHOICE)
            {
                var staticMode = exChoiceGroupParent.Parent.Attribute(XamlNamespace.XAML_STATICMODE);
                // A missing static-mode attribute counts as not static. Any value other than the
                // false constant leaves the selection unchanged.
                if (staticMode == null || staticMode.Value == XamlNamespace.XAML_VALUE_FALSE)
                {
                    XamlParsing.AddValueToAttributeWithName(exChoiceGroupParent, XamlNamespace.XAML_VALUE_TRUE, XamlNamespace.XAML_ATR_ISSELECTED);
                    foreach (var e in exChoiceGroupParent.Parent.Elements(XamlNamespace.XAML_EX_GROUP).Where(e => e != exChoiceGroupParent))
                    {
                        XamlParsing.AddValueToAttributeWithName(e, XamlNamespace.XAML_VALUE_FALSE, XamlNamespace.XAML_ATR_ISSELECTED);
                    }
                }
            }
        }
    }
}
