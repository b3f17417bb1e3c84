using System.Globalization;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Fills the placeholders of a format string.
    /// </summary>
    public static class StringFormatExtension
    {
        /// <summary>
        /// string.Format of the current culture: "{0} из {1}".SetParams(1, 5) gives "1 из 5".
        /// </summary>
        public static string SetParams(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
