/*
 * Two checks on tag path strings: whether the attribute indicator begins the path, or appears
 * anywhere in it.
 */
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.XML
{
    public static class XmlParsing
    {
        #region PublicMethods

        public static bool IsAttribute(string path)
        {
            if (path.StartsWith(XamlNamespace.XAML_ATTRIBUTE_INDICATOR))
                return true;
            return false;
        }

        public static bool IsContainsAttribute(string path)
        {
            if (path.Contains(XamlNamespace.XAML_ATTRIBUTE_INDICATOR))
                return true;
            return false;
        }
        #endregion
    }
}
