/*
 * Date picker builder: the dictionary builder logic applied to the date value attribute instead of
 * the key value attribute.
 */
using LANBEREL.WpfFormEngine.XAML;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public class ExDatePickerBuilder : ExDictionaryBuilder
    {
        public ExDatePickerBuilder(XElement xaml)
            : base(xaml, XamlNamespace.XAML_EX_ATR_DATEVALUE)
        { }
    }
}
