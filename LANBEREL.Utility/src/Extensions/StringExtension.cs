using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace LANBEREL.Utility.Extensions
{
    public static class StringExtension
    {
        public static bool IsNullEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNullEmptyOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotNullEmptyOrWhiteSpace(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Null for an empty string; the string otherwise.
        /// </summary>
        public static string NullIfEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// An empty string for null; the string otherwise.
        /// </summary>
        public static string EmptyIfNull(this string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// Throws <see cref="ArgumentException"/> when the string is null or empty.
        /// </summary>
        public static string NotNullEmpty(this string value, string name)
        {
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("Value cannot be null or empty.", name);
            return value;
        }
            /// <summary>
        /// Null for null, an empty string or one of <paramref name="values"/> (e.g. "-" for a missing patronymic).
        /// </summary>
        public static string NullOnEmptyOrOneOf(this string value, params string[] values)
        {
            return string.IsNullOrEmpty(value) || values.Contains(value) ? null : value;
        }

        public static bool StartWithAny(this string value, params string[] prefixes)
        {
            return value != null && prefixes.Any(p => value.StartsWith(p, StringComparison.Ordinal));
        }

        public static string ReplaceByRegEx(this string value, string pattern, string replacement)
        {
            return Regex.Replace(value, pattern, replacement);
        }

        /// <summary>
        /// The text of the named group of the first match; null when the pattern does not match.
        /// </summary>
        public static string GetSubstringByPattern(this string value, string pattern, string groupName)
        {
            var match = Regex.Match(value ?? string.Empty, pattern);
            return match.Success ? match.Groups[groupName].Value : null;
        }

        /// <summary>
        /// A date written as ddMMyyyy (e.g. "27072012").
        /// </summary>
        public static DateTime ParceDate(this string value)
        {
            return DateTime.ParseExact(value.Trim(), "ddMMyyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True for an address of the form name@domain.zone.
        /// </summary>
        public static bool IsValidEmail(this string value)
        {
            return !string.IsNullOrWhiteSpace(value)
                   && Regex.IsMatch(value.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Similarity of two strings from 0 to 1: twice the number of shared pairs of adjacent
        /// characters divided by the number of pairs in both. Letter case follows <paramref name="comparison"/>.
        /// </summary>
        public static double DiceCoefficient(this string value, string other, StringComparison comparison)
        {
            var ignoreCase = comparison == StringComparison.OrdinalIgnoreCase
                             || comparison == StringComparison.CurrentCultureIgnoreCase
                             || comparison == StringComparison.InvariantCultureIgnoreCase;
            var first = Bigrams(ignoreCase ? (value ?? string.Empty).ToUpperInvariant() : value ?? string.Empty);
            var second = Bigrams(ignoreCase ? (other ?? string.Empty).ToUpperInvariant() : other ?? string.Empty);
            if (first.Count + second.Count == 0)
                return string.Equals(value ?? string.Empty, other ?? string.Empty, comparison) ? 1 : 0;
            var rest = new List<string>(second);
            var shared = 0;
            foreach (var pair in first)
            {
                if (rest.Remove(pair))
                    shared++;
            }
            return 2.0 * shared / (first.Count + second.Count);
        }

        private static List<string> Bigrams(string value)
        {
            var result = new List<string>();
            for (var i = 0; i + 1 < value.Length; i++)
                result.Add(value.Substring(i, 2));
            return result;
        }
    }
}
