/*
 * Returns the text box value wrapped in a CDATA section so it is written verbatim in the XML; null
 * or empty results stay null.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Xml.Linq;
    using LANBEREL.Utility.Extensions;

    public class TextBoxBaseBuilder : TextBoxBuilder
    {
        public TextBoxBaseBuilder(XElement xaml)
            : base(xaml)
        {            
        }

        public override object GetValue()
        {
            var result = base.GetValue();
            if (result.With(x => x.ToString()).IsNullEmpty())
            {
                return null;
            }
            return new XCData(result.ToString());
        }

    }
}
