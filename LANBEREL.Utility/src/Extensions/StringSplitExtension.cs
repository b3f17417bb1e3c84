using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions
{
    public static class StringSplitExtension
    {
        /// <summary>
        /// Cuts the string into pieces of <paramref name="length"/> characters; the last piece may be
        /// shorter.
        /// </summary>
        public static IEnumerable<string> Split(this string value, int length)
        {
            for (int start = 0; start < value.Length; start += length)
                yield return value.Substring(start, System.Math.Min(length, value.Length - start));
        }
    }
}
