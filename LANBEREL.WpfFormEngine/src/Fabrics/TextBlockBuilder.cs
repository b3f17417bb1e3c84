/*
 * Reads and writes a text block's text for the form's data tree. A childless copy made in the
 * constructor is both the element CreateTreeTags returns and the source for GetValue, which
 * prefers the Text attribute and falls back to the element's text. AddValue changes the live
 * element, not that copy.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class TextBlockBuilder : AbstractBuilder
    {
        private XElement _valueXaml;

        public TextBlockBuilder(XElement xaml)
            : base(xaml)
        {
            _valueXaml = new XElement(_xaml);
            _valueXaml.Elements().Remove();
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            return new List<XElement> { _valueXaml };
        }

        public override object GetValue()
        {
            string result;
            var content = _valueXaml.Attribute(XamlNamespace.XAML_ATR_TEXT);
            if (content != null)
            {
                result = content.Value;
            }
            else
            {
                result = _valueXaml.Value;
            }

            return BuilderHelper.ConvertToXmlValue(result);
        }

        public override void AddValue(string value)
        {
            if (BuilderHelper.ConvertToXmlValue(value) == null)
            {
                return;
            }
            // Child elements are saved before Value clears the content, then restored; null, empty
            // or null-marker values return early and change nothing.
            var el = _xaml.Elements().ToArray();
            _xaml.Value = BuilderHelper.VALUE_EMPTY;
            _xaml.Add(el);
            XamlParsing.AddValueToAttributeWithName(_xaml, value, XamlNamespace.XAML_ATR_TEXT);
        }
    }
}
