namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Cutting a string at a separator.
    /// </summary>
    public static class SubstringExtensions
    {
        /// <summary>
        /// The part after the first occurrence of the separator, for example "pdf" for ".pdf" and
        /// "."; an empty string when the separator does not occur.
        /// </summary>
        public static string SubstringAfter(this string value, string separator)
        {
            var index = value.IndexOf(separator, System.StringComparison.Ordinal);
            return index < 0 ? string.Empty : value.Substring(index + separator.Length);
        }
    }
}
