/*
 * Builder that keeps its value in the element's key value attribute. It reads the attribute again
 * on each GetValue instead of caching it, and builds one tree tag through BuilderHelper.
 */
using System;
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class ExDynamicDictionaryBuilder : AbstractBuilder
    {
        public ExDynamicDictionaryBuilder(System.Xml.Linq.XElement xaml)
            : base(xaml)
        { }

        public override IEnumerable<System.Xml.Linq.XElement> CreateTreeTags()
        {
            var templateTag = BuilderHelper.CreateTreeTags(_xaml);
            return new List<System.Xml.Linq.XElement>() { templateTag };
        }

        public override object GetValue()
        {
            var keyAtr = _xaml.Attribute(XamlNamespace.XAML_EX_ATR_KEYVALUE);
            // A missing attribute gives null.
            if (keyAtr == null)
                return null;
            return keyAtr.Value;
        }

        public override void AddValue(string value)
        {
            XamlParsing.AddValueToAttributeWithName(_xaml, value, XamlNamespace.XAML_EX_ATR_KEYVALUE);
        }

        /// <summary>
        /// Element and attribute inputs are reduced to their text and stored the same way as a
        /// string.
        /// </summary>
        public override void AddValue(System.Xml.Linq.XElement xml)
        {
            AddValue(xml.Value);
        }

        public override void AddValue(System.Xml.Linq.XAttribute atr)
        {
            AddValue(atr.Value);
        }
    }
}
