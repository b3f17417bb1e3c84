/*
 * Builder for a check box that has an attached-value child element. When the box is checked, its
 * value and tree tag come from that child. Writing a value checks or unchecks the box by comparing
 * the value with the child's value. The child's own builder is obtained from the shared fabric at
 * construction.
 */
using System;
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.XAML;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using System.Linq;
using System.Collections;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class ExCheckBoxBuilder : AbstractBuilder
    {
        private XElement _content;
        private IBuilder _builder;
        public ExCheckBoxBuilder(XElement xaml) : base(xaml)
        {
            // The attached value is a property-element child named after the check box. If it
            // exists, it must have at least one child, and the first child becomes the content.
            var attachedValue = _xaml.Element(XamlNamespace.XAML_EX_CHECKBOX + XamlNamespace.XAML_EX_CHECKBOX_ATTACHEDVALUE);
            if (attachedValue != null)
            {
                _content = attachedValue.Elements().First();
            }
            else
            {
                _content = null;
            }

            if (_content != null)
                _builder = BuilderHelper.fabric.GetBuilder(_content, true);
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            // The check box must have a Tag attribute; its value is copied onto the template so
            // the template carries the check box's tag.
            var tag = _xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value;
            var isChecked = _xaml.Attribute(XamlNamespace.XAML_ATR_ISCHEKED);
            if (isChecked != null && isChecked.Value == XamlNamespace.XAML_VALUE_TRUE)
            {
                var atachedValue = _xaml.Element(XamlNamespace.XAML_EX_CHECKBOX + XamlNamespace.XAML_EX_CHECKBOX_ATTACHEDVALUE);
                // Exactly one child is required; zero or several children throw.
                if (atachedValue.Elements().Count() != 1)
                {
                    throw new Exception("EX_CHECKBOX невозможно определить значение!");
                }
                var template = atachedValue.Elements().FirstOrDefault();
                XamlParsing.AddValueToAttributeWithName(template, tag, XamlNamespace.XAML_ATR_TAG);
                return new List<XElement> { template };
            }
            // When IsChecked is missing or not true, the method returns null, so no tree tags are
            // produced.
            return null;
        }

        public override object GetValue()
        {
            var checkedAtr = _xaml.Attribute(XamlNamespace.XAML_ATR_ISCHEKED);
            if (checkedAtr != null && checkedAtr.Value == XamlNamespace.XAML_VALUE_TRUE)
            {
                return _builder.GetValue();
            }
            return null;
        }

        public override void AddValue(string value)
        {
            if (_builder != null)
            {
                string val = _builder.GetValue() as string;

                // Strings are compared exactly: if the content value is "1", the box is checked
                // for "1" and unchecked for "01". A non-string content value becomes null through
                // the as cast.
                if (value == val)
                {
                    XamlParsing.AddValueToAttributeWithName(_xaml, XamlNamespace.XAML_VALUE_TRUE, XamlNamespace.XAML_ATR_ISCHEKED);
                }
                else
                {
                    XamlParsing.AddValueToAttributeWithName(_xaml, XamlNamespace.XAML_VALUE_FALSE, XamlNamespace.XAML_ATR_ISCHEKED);
                }
            }
        }
    }
}
