/*
 * Builds and reads the data for a radio button whose attached-value child holds the element it
 * stands for. The constructor takes that child's first element and asks the shared builder fabric
 * for its builder. GetValue and AddValue both go through that builder. CreateTreeTags emits the
 * attached element, stamped with the button's tag, only when IsChecked is true.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.XAML;

    public class ExRadioButtonBuilder : AbstractBuilder
    {
        private XElement _content;
        private IBuilder _builder;

        public ExRadioButtonBuilder(XElement xaml)
            : base(xaml)
        {
            var content = _xaml.Element(XamlNamespace.XAML_EX_RADIOBUTTON + XamlNamespace.XAML_EX_RADIOBUTTON_ATTACHEDVALUE);
            // First throws if the attached-value child has no elements; when that child is absent,
            // _content and _builder stay null.
            _content = content != null ? content.Elements().First() : null;

            if (_content != null)
            {
                _builder = BuilderHelper.fabric.GetBuilder(_content, true);
            }
        }

        public override IEnumerable<XElement> CreateTreeTags()
        {
            string tag = _xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value;
                      
            var isChecked = _xaml.Attribute(XamlNamespace.XAML_ATR_ISCHEKED);

            if (isChecked != null && isChecked.Value == XamlNamespace.XAML_VALUE_TRUE)
            {
                var el = _xaml.Element(XamlNamespace.XAML_EX_RADIOBUTTON + XamlNamespace.XAML_EX_RADIOBUTTON_ATTACHEDVALUE);

                // Exactly one attached element is required; zero or several raise an exception
                // because the value cannot be chosen.
                if (el.Elements().Count() != 1)
                {
                    throw new System.Exception("ExRadiobutton невозможно определить значение!");
                }

                var xml = el.Elements().FirstOrDefault();

                // The tag is written onto the attached element inside _xaml itself, so the change
                // also shows in the live button.
                XamlParsing.AddValueToAttributeWithName(xml, tag, XamlNamespace.XAML_ATR_TAG);

                return new List<XElement> { xml };
            }
            // An unchecked button contributes nothing and returns null rather than an empty list.
            return null;
        }

        public override object GetValue()
        {
            var isChecked = _xaml.Attribute(XamlNamespace.XAML_ATR_ISCHEKED);

            if (isChecked != null && isChecked.Value == XamlNamespace.XAML_VALUE_TRUE)
            {
                return _builder.GetValue();
            }
            return null;
        }
        /// <summary>
        /// Checks the button when the incoming value equals the attached builder's value and
        /// unchecks it otherwise; without an attached builder nothing changes. Example: with a
        /// builder value of "A", value "A" sets IsChecked true and "B" sets it false.
        /// </summary>
        public override void AddValue(string value)
        {
            if (_builder != null)
            {
                string tag = _builder.GetValue() as string;

                if (value == tag)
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
