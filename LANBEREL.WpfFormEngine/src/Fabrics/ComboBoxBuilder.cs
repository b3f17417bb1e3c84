/*
 * Builder for a combo box whose value is its Text attribute, passed through
 * BuilderHelper.ConvertToXmlValue when read. The element itself is its only tree tag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
   public class ComboBoxBuilder : AbstractBuilder
    {
       public ComboBoxBuilder(XElement xaml) : base(xaml)
        {}

        public override IEnumerable<XElement> CreateTreeTags()
        {
            return new List<XElement>() { _xaml };
        }

        public override object GetValue()
        {
            XAttribute atr = _xaml.Attribute(XamlNamespace.XAML_ATR_TEXT);
            if (atr != null)
            {
                return BuilderHelper.ConvertToXmlValue(atr.Value);
            }
            return null;
        }

        public override void AddValue(string value)
        {
            // A value that converts to null is skipped, so Text stays as it was; otherwise the
            // raw, unconverted value is stored.
            if (BuilderHelper.ConvertToXmlValue(value) == null)
                return;
            XamlParsing.AddValueToAttributeWithName(_xaml, value, XamlNamespace.XAML_ATR_TEXT);
        }
    }
}
