namespace LANBEREL.Utility.Extensions
{
    public static class StringLeftExtension
    {
        /// <summary>
        /// Первые <paramref name="length"/> символов строки.
        /// </summary>
        public static string Left(this string value, int length)
        {
            return value.Substring(0, length);
        }
    }
}
