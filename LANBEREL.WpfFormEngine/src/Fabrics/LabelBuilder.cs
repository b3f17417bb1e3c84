/*
 * Reads and writes a label's text for the form's data tree. The constructor keeps a childless copy
 * of the label. CreateTreeTags returns that copy, and GetValue reads the copy's Content attribute
 * first, else its text. AddValue edits the live label instead, so the copy only holds the values
 * present at construction.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class LabelBuilder : AbstractBuilder
    {
        private XElement _valueXaml;

        public LabelBuilder(XElement xaml)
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
            var content = _valueXaml.Attribute(XamlNamespace.XAML_ATR_CONTENT);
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
            // Setting Value replaces all content, so child elements are saved first and added
            // back; null, empty or null-marker values leave the label unchanged.
            var el = _xaml.Elements().ToArray();
            _xaml.Value = BuilderHelper.VALUE_EMPTY;
            _xaml.Add(el);
            XamlParsing.AddValueToAttributeWithName(_xaml, value, XamlNamespace.XAML_ATR_CONTENT);
        }
    }
}
