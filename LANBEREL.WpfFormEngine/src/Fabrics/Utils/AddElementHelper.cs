/*
 * Shared helpers for adders: maxOccurs as a number, and the XSD info fabric taken from
 * ComparisonXamlWithXsd.
 */
namespace LANBEREL.WpfFormEngine.Fabrics.Utils
{
    using System;
    using LANBEREL.WpfFormEngine.Parcing;

    public static class AddElementHelper
    {
        public static int GetMaxOccurs(IGetXsdInfo info)
        {
            int count;
            // A missing or non-numeric maxOccurs, such as the XSD value "unbounded", means no
            // limit and gives Int32.MaxValue.
            if (Int32.TryParse(info.GetMaxOccurs, out count))
            {
                return count;
            }
            return Int32.MaxValue;
        }

        public static IXsdInfoFabric infoFabric = ComparisonXamlWithXsd.infoFabric;
    }
}
