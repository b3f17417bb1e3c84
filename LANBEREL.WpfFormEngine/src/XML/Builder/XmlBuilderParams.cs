/*
 * Shared constants for building XML. They cover attribute names in one custom namespace (merge,
 * position, use and axe), an empty value, an XML declaration, and the action strings Skip,
 * Gat_Tags and Add.
 */
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XSD;
using System.Text;

namespace LANBEREL.WpfFormEngine.XML.Builder
{
    internal static class XmlBuilderParams
    {
        #region Attribute

        public static readonly XNamespace RUS_NAMESPACE = "http://www.vendor.example/";
        public static readonly string ATR_NAME_MERGE = "Merge";
        public static readonly XName ATR_MERGE = RUS_NAMESPACE + ATR_NAME_MERGE;

        public static readonly string VALUE_EMPTY = "";

        /// <summary>
        /// SortingXml reads this attribute and parses it as an integer to order sibling elements.
        /// </summary>
        public static readonly XName ATR_POSITION = RUS_NAMESPACE + XamlNamespace.XAML_POSITION;
        public static readonly XName ATR_USE = RUS_NAMESPACE + XSDNamespace.XSD_USE;
        public static readonly string ATR_NAME_AXE = "Axe";
        public static readonly XName ATR_AXE = RUS_NAMESPACE + ATR_NAME_AXE;

        /// <summary>
        /// The declaration has version 1.0, takes its encoding name from the windows-1251 code
        /// page, and leaves standalone unset.
        /// </summary>
        public static XDeclaration DECLARATION = new XDeclaration("1.0",
                       System.Text.Encoding.GetEncoding("windows-1251").HeaderName, null);

        public static readonly string XML_SKIP = "Skip";
        public static readonly string XML_GET_TAGS = "Gat_Tags";
        public static readonly string XML_ADD = "Add";

        #endregion


    }
}
