/*
 * Writes a value into a XAML element through the value builder chosen for that element. The
 * XElement and XAttribute overloads first pass the raw text through XMLBuilder.GetValue and stop
 * when it returns null. The string overload writes directly, and it does nothing when no builder
 * is found for the element.
 */
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XML.Builder;

namespace LANBEREL.WpfFormEngine.XML.Loader.AddValue
{
    public class AddValueToXaml : IAddValue
    {
        private IBuilderFabric _fabric;

        public AddValueToXaml()
        {
             _fabric = new BuilderFabric();
        }

        public void AddValue(XElement xaml, XElement xml)
        {
            var value = XMLBuilder.GetValue(xml.Value);
            if (value != null)
            {
                AddValue(xaml, value);
            }
        }

        public void AddValue(XElement xaml, XAttribute atrXml)
        {
            var value = XMLBuilder.GetValue(atrXml.Value);
            if (value != null)
            {
                AddValue(xaml, value);
            }
        }

        public void AddValue(XElement xaml, string value)
        {
            var valueBuilder = BuilderHelper.fabric.GetBuilder(xaml, true);
            if (valueBuilder != null)
            {
                valueBuilder.AddValue(value);
            }
        }
    }
}
