/*
 * Creates an IVAlidator from a restriction element, such as the one IGetXsdInfo.GetRestriction
 * returns.
 */
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Services
{
    public interface IValidateFabric
    {
        IVAlidator CreateValidator(XElement restriction);
    }
}
