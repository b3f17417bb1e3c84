/*
 * Picks the IBuilder for a XAML element by its qualified name. When checkRule is true, the
 * parent-based rule is checked first. The name tests then run in order and the first match wins,
 * and unmatched names get a BaseBuilder. ContentControlBuilder calls back into this factory with
 * checkRule false to get the builder for its own element.
 */
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class BuilderFabric : IBuilderFabric
    {

        /// <summary>
        /// Passing checkRule false skips Rules. ContentControlBuilder depends on this: its element
        /// still has a ContentControl parent, so checking the rule again would return another
        /// ContentControlBuilder without end.
        /// </summary>
        public IBuilder GetBuilder(XElement xaml, bool checkRule = true)
        {
            if (checkRule)
            {
                var res = Rules(xaml);
                if (res != null)
                    return res;
            }
            if (xaml.Name == XamlNamespace.XAML_LABEL || xaml.Name == XamlNamespace.XAML_EX_LABEL)
                return new LabelBuilder(xaml);

            if (xaml.Name == XamlNamespace.XAML_EX_TEXTBOX || xaml.Name == XamlNamespace.XAML_TEXTBOX)
                return new TextBoxBuilder(xaml);

            // The watermark text box uses the same builder as the plain text box.
            if (xaml.Name == XamlNamespace.XAML_EX_WATERTEXTBOX)
                return new TextBoxBuilder(xaml);
            
            // Base64 and adder text boxes both get TextBoxBaseBuilder.
            if (xaml.Name == XamlNamespace.XAML_EX_TEXTBOXBASE64)
                return new TextBoxBaseBuilder(xaml);
            
            if (xaml.Name == XamlNamespace.XAML_EX_TEXTBOXADDER)
                return new TextBoxBaseBuilder(xaml);

            if (xaml.Name == XamlNamespace.XAML_EX_RADIOBUTTON)
            {
                return new ExRadioButtonBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_SIMPLE_CHECKBOX)
            {
                return new ExSimpleCheckBoxBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_CHECKBOX)
            {
                return new ExCheckBoxBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_DICTIONARY)
            {
                return new ExDictionaryBuilder(xaml);
            }
            // Sections and tab controls are built the same way.
            if (xaml.Name == XamlNamespace.XAML_EX_SECTION || xaml.Name == XamlNamespace.XAML_EX_TABCONTROL)
                return new ExSectionBuilder(xaml);

            // The date picker reuses the dictionary logic with its date attribute.
            if (xaml.Name == XamlNamespace.XAML_EX_DATEPICKER)
            {
                return new ExDatePickerBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_TEXTBLOCK || xaml.Name == XamlNamespace.XAML_TEXTBLOCK)
            {
                return new TextBlockBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_XMLGROUP)
            {
                return new XmlGroupBuilder(xaml);
            }
            if (xaml.Name == XamlNamespace.XAML_SELECTINGEXSECTION || xaml.Name == XamlNamespace.XAML_SECTIONTABCONTROL)
            {
                return new SelectingExSectionBuilder(xaml);
            }
            if (xaml.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION)
            {
                return new SelectingWorkerSectionBuilder(xaml);
            }

            if (xaml.Name == XamlNamespace.XAML_EX_DYNAMICDICTIONARY)
            {
                return new ExDynamicDictionaryBuilder(xaml);
            }
            return new BaseBuilder(xaml);
        }

        private IBuilder Rules(XElement xaml)
        {
            // Any element directly inside a ContentControl is routed here whatever its own name;
            // null means no rule applied.
            if (xaml.Parent != null && xaml.Parent.Name == XamlNamespace.XAML_CONTENTCONTROL)
            {
                return new ContentControlBuilder(xaml);
            }
            return null;
        }
    }
}
