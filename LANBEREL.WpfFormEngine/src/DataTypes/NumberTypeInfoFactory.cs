using System.Xml.Linq;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.DataTypes
{
    /// <summary>
    /// Builds the number type information (fraction digits, patterns) from an element's xsdEqual
    /// text.
    /// </summary>
    internal static class NumberTypeInfoFactory
    {
        public static INumberTypeInfo GetTypeInfo(string xsdEqual)
        {
            return new DecimalTypeInfo(GetParams.GetRestriction(XElement.Parse(xsdEqual)));
        }
    }
}
