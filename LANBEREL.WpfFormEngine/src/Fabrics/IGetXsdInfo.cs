/*
 * Read-only XSD facts for an element; max occurrences stays a string, so the XSD value "unbounded"
 * fits as well as a number.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IGetXsdInfo
    {
        bool IsElement { get;}
        int? GetPosition { get;}
        int? GetMinOccurs { get;}
        string GetMaxOccurs { get;}
        string GetUse { get; }
        XElement GetRestriction { get; }
        bool IsNull { get;}
    }
}
