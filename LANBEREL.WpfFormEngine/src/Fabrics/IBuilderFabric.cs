/*
 * Returns an IBuilder for a XAML element; checkRule is true when the caller omits it.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IBuilderFabric
    {
        IBuilder GetBuilder(XElement xaml, bool checkRule = true);
    }
}
