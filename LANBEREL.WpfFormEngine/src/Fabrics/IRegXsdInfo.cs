/*
 * Registers XSD information given as an XML element; IXsdInfoFabric hands it out alongside
 * IGetXsdInfo for the same XAML.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IRegXsdInfo
    {
        void AddInfo(XElement info);
    }
}
