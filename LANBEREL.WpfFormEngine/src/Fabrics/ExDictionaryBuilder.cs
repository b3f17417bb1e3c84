/*
 * Builder whose value lives in one attribute of the element. By default that is the key value
 * attribute, but subclasses can pass another name. It reads that attribute, writes strings into
 * it, and builds a single tree tag through BuilderHelper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class ExDictionaryBuilder : AbstractBuilder
    {
        /// <summary>
        /// Set once at construction; ExDatePickerBuilder passes its date attribute here.
        /// </summary>
        private string _attributeName;
        /// <summary>
        /// Captured at construction and looked up again after each AddValue, so a value written
        /// later is read back whether the helper updates or replaces the attribute.
        /// </summary>
        private XAttribute _keyValue;
        
        public ExDictionaryBuilder(XElement xaml) : this(xaml, XamlNamespace.XAML_EX_ATR_KEYVALUE)
        {}

        protected ExDictionaryBuilder(XElement xaml, string atrName) : base(xaml)
        {
            _attributeName = atrName;
            Init(xaml);
        }

        private void Init(XElement xaml)
        {
            // Reassigns the same element the base constructor already stored.
            _xaml = xaml;
            _keyValue = _xaml.Attribute(_attributeName);
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            var tag = BuilderHelper.CreateTreeTags(_xaml);
            return new List<XElement> { tag };
        }

        public override object GetValue()
        {
            // If the attribute does not exist yet, the result is null rather than an empty string.
            if (_keyValue == null)
                return null;
            return _keyValue.Value;
        }

        public override void AddValue(string value)
        {
            XamlParsing.AddValueToAttributeWithName(_xaml, value, _attributeName);
            _keyValue = _xaml.Attribute(_attributeName);
        }

        public override void AddValue(XElement xml)
        {
            AddValue(xml.Value);
        }

        public override void AddValue(XAttribute atr)
        {
            AddValue(atr.Value);
        }
    }
}
