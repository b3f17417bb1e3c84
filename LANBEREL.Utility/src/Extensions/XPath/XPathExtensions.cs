/*
 * Generic forwarders to XPathExtension for any XPathNavigator subtype; each passes its arguments
 * unchanged and returns that class's result.
 */
using System;
using System.Xml.XPath;

namespace LANBEREL.Utility.Extensions.XPath
{
    /// <summary>
    /// The XPath readers of <see cref="XPathExtension"/> for files that import only this namespace.
    /// </summary>
    public static class XPathExtensions
    {
        public static XPathNavigator XPath<TNavigator>(this TNavigator navigator, string path) where TNavigator : XPathNavigator
        {
            return XPathExtension.XPath(navigator, path);
        }

        public static string XPathString<TNavigator>(this TNavigator navigator, string path) where TNavigator : XPathNavigator
        {
            return XPathExtension.XPathString(navigator, path);
        }

        public static int? XPathInt<TNavigator>(this TNavigator navigator, string path) where TNavigator : XPathNavigator
        {
            return XPathExtension.XPathInt(navigator, path);
        }

        /// <summary>
        /// Single-path overload: the path, format and provider pass through unchanged to
        /// XPathExtension.XPathDate.
        /// </summary>
        public static DateTime? XPathDate<TNavigator>(this TNavigator navigator, string path, string format, IFormatProvider provider)
            where TNavigator : XPathNavigator
        {
            return XPathExtension.XPathDate(navigator, path, format, provider);
        }

        /// <summary>
        /// Unlike the single-path overload, this one takes several paths plus a concat function
        /// over a string array. Because params must come last, format, provider and concat precede
        /// the paths.
        /// </summary>
        public static DateTime? XPathDate<TNavigator>(this TNavigator navigator, string format, IFormatProvider provider,
            Func<string[], string> concat, params string[] paths) where TNavigator : XPathNavigator
        {
            return XPathExtension.XPathDate(navigator, format, provider, concat, paths);
        }
    }
}
