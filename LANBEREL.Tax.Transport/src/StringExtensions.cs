namespace LANBEREL.Tax.Transport {
    using LANBEREL.Utility.Extensions;

    internal static class StringExtensions {
        /// <summary>
        /// Строка, а если она пуста (или null) — <paramref name="fallback"/>.
        /// </summary>
        public static string Or(this string value, string fallback) {
            return value.IsNullEmpty() ? fallback : value;
        }
    }
}
