/*
 * Returns an IAddElement built from a XAML element paired with an XML element.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IAddElementFabric
    {
        IAddElement GetIAddElement(XElement xaml, XElement xml);
    }
}
