/*
 * Builder for a check box whose own AttachedValue attribute is its value. The box reports that
 * value only when checked, and receiving the same value checks it.
 */
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.XAML;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class ExSimpleCheckBoxBuilder : AbstractBuilder
    {
        public ExSimpleCheckBoxBuilder(XElement xaml)
            : base(xaml)
        { }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            // This is an iterator method: the element is yielded lazily when the sequence is
            // enumerated.
            yield return _xaml;
        }

        public override object GetValue()
        {
            var checkedAtr = _xaml.Attribute(XamlNamespace.XAML_ATR_ISCHEKED);
            if (checkedAtr != null && checkedAtr.Value == XamlNamespace.XAML_VALUE_TRUE)
            {
                return GetLocalValue();
            }
            else return null;
        }

        public override void AddValue(string value)
        {
            string localValue = GetLocalValue();
            // A value that does not match leaves IsChecked unchanged; this method never sets it to
            // false.
            if (value == localValue)
            {
                XamlParsing.AddValueToAttributeWithName(_xaml, XamlNamespace.XAML_VALUE_TRUE, XamlNamespace.XAML_ATR_ISCHEKED);
            }
        }

        private string GetLocalValue()
        {
            // The AttachedValue attribute must exist on the element.
            var attachedValue = _xaml.Attribute(XamlNamespace.XAML_ATR_ATTACHEDVALUE);
            return attachedValue.Value;
        }
    }
}
