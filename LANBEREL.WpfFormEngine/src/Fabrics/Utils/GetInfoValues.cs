/*
 * Reads single XSD facts from an info element; each getter returns null when its attribute or
 * element is absent.
 */
namespace LANBEREL.WpfFormEngine.Fabrics.Utils
{
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.XAML;
    using LANBEREL.WpfFormEngine.XSD;
    
    public static class GetInfoValues
    {
        public static int? GetPosition(XElement info)
        {
            int? result = null;
            var temp = info.Attribute(XamlNamespace.XAML_POSITION);
            if (temp != null)
            {
                // int.Parse throws on non-numeric text, unlike maxOccurs, which is kept as a
                // string.
                result = int.Parse(temp.Value);
            }
            return result;
        }

        public static int? GetMinOccurs(XElement info)
        {
            int? result = null;
            var temp = info.Attribute(XSDNamespace.XSD_MINOCCURS);
            if (temp != null)
            {
                result = int.Parse(temp.Value);
            }
            return result;
        }

        public static string GetMaxOccurs(XElement info)
        {
            string result = null;
            var temp = info.Attribute(XSDNamespace.XSD_MAXOCCURS);
            // Kept as text because maxOccurs may be non-numeric; AddElementHelper.GetMaxOccurs
            // turns it into a number.
            if (temp != null)
            {
                result = temp.Value;
            }
            return result;
        }

        public static string GetUse(XElement info)
        {
            string result = null;
            var temp = info.Attribute(XSDNamespace.XSD_USE);
            if (temp != null)
            {
                result = temp.Value;
            }
            return result;
        }

        /// <summary>
        /// Only a direct restriction child is found; deeper ones are not searched.
        /// </summary>
        public static XElement GetRestriction(XElement info)
        {
            return info.Element(XSDNamespace.XSD_RESTRICTION);
        }
    }
}
