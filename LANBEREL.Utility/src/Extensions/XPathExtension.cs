using System;
using System.Globalization;
using System.Linq;
using System.Xml.XPath;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Values read from a navigator by an XPath expression.
    /// </summary>
    public static class XPathExtension
    {
        /// <summary>
        /// The first node the expression selects; null when it selects none.
        /// </summary>
        public static XPathNavigator XPath(this XPathNavigator navigator, string path)
        {
            return navigator.SelectSingleNode(path);
        }

        /// <summary>
        /// The text of the first node the expression selects; null when it selects none.
        /// </summary>
        public static string XPathString(this XPathNavigator navigator, string path)
        {
            var node = navigator.SelectSingleNode(path);
            return node == null ? null : node.Value;
        }

        /// <summary>
        /// The selected text as a number; null when nothing is selected or it is no number.
        /// </summary>
        public static int? XPathInt(this XPathNavigator navigator, string path)
        {
            int value;
            return int.TryParse(navigator.XPathString(path), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? value
                : (int?)null;
        }

        /// <summary>
        /// The selected text as a date in the given format; null when nothing is selected or it does not match.
        /// </summary>
        public static DateTime? XPathDate(this XPathNavigator navigator, string path, string format, IFormatProvider provider)
        {
            return ParseDate(navigator.XPathString(path), format, provider);
        }

        /// <summary>
        /// A date from the texts of several expressions joined by <paramref name="concat"/>; null when
        /// one of them selects nothing or the result does not match the format.
        /// </summary>
        public static DateTime? XPathDate(this XPathNavigator navigator, string format, IFormatProvider provider,
            Func<string[], string> concat, params string[] paths)
        {
            var parts = paths.Select(navigator.XPathString).ToArray();
            if (parts.Any(p => p == null))
                return null;
            return ParseDate(concat(parts), format, provider);
        }

        private static DateTime? ParseDate(string text, string format, IFormatProvider provider)
        {
            DateTime value;
            return DateTime.TryParseExact(text, format, provider ?? CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                ? value
                : (DateTime?)null;
        }
    }
}
