using System;
using System.Xml.XPath;

namespace LANBEREL.Utility.Extensions.XPath
{
    /// <summary>
    /// Dates and attributes of the tax documents read and written by an XPath expression.
    /// </summary>
    public static class XPathNavigatorExtensions
    {
        /// <summary>
        /// The selected text as a date of the documents' form dd.MM.yyyy; null when nothing is selected or it does not match.
        /// </summary>
        public static DateTime? XPathDate(this XPathNavigator navigator, string path)
        {
            return XPathExtension.XPathDate(navigator, path, "dd.MM.yyyy", null);
        }

        /// <summary>
        /// Sets (or adds) the attribute of the first node the expression selects; nothing when it selects none.
        /// </summary>
        public static void SetAttribute(this XPathNavigator navigator, string path, string attributeName, string value)
        {
            var node = navigator.SelectSingleNode(path);
            if (node == null)
                return;
            if (node.MoveToAttribute(attributeName, string.Empty))
                node.SetValue(value);
            else
                node.CreateAttribute(string.Empty, attributeName, string.Empty, value);
        }
    }
}
