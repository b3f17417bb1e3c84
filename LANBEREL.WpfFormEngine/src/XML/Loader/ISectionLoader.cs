/*
 * A section loader hook that receives a root XElement before loading.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    public interface ISectionLoader
    {
        void BeforeLoad(XElement root);
    }
}
