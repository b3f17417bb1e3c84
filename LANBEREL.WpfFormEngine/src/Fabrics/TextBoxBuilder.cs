/*
 * Builds and fills the data-tree entry for a text box. The childless copy made at construction is
 * what CreateTreeTags returns, and GetValue reads its text content. AddValue writes the Text
 * attribute on the live element instead.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;

    public class TextBoxBuilder : AbstractBuilder
    {
        private XElement _valueXaml;
        
        public TextBoxBuilder(XElement xaml)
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
            // Only the element's text content is read, not its Text attribute; empty text or the
            // null marker becomes null.
            return BuilderHelper.ConvertToXmlValue(_valueXaml.Value);
        }

        public override void AddValue(string value)
        {
            if (BuilderHelper.ConvertToXmlValue(value) == null)
            {
                return;
            }
            // Child elements are saved before Value clears the content, then added back.
            var el = _xaml.Elements().ToArray();
            _xaml.Value = BuilderHelper.VALUE_EMPTY;
            _xaml.Add(el);
            XamlParsing.AddValueToAttributeWithName(_xaml, value, XamlNamespace.XAML_ATR_TEXT);
        }
    }
}
