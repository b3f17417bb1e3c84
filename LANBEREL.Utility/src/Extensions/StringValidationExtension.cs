using System;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    /// <summary>
    /// Format checks of web addresses and taxpayer numbers.
    /// </summary>
    public static class StringValidationExtension
    {
        private static readonly int[] LegalInnWeights = { 2, 4, 10, 3, 5, 9, 4, 6, 8 };
        private static readonly int[] IndividualInnWeights11 = { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
        private static readonly int[] IndividualInnWeights12 = { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };

        /// <summary>
        /// An http or https address; the scheme may be left out ("www.site.ru").
        /// </summary>
        public static bool IsValidUrl(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            var text = value.Trim();
            Uri uri;
            return Uri.TryCreate(text.Contains("://") ? text : "http://" + text, UriKind.Absolute, out uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                   && uri.Host.Contains(".");
        }

        /// <summary>
        /// A taxpayer number of 10 (organization) or 12 (individual) digits whose check digits match.
        /// </summary>
        public static bool IsValidINN(this string value)
        {
            if (value == null || !value.All(char.IsDigit))
                return false;
            var digits = value.Select(c => c - '0').ToArray();
            switch (digits.Length)
            {
                case 10:
                    return CheckDigit(digits, LegalInnWeights) == digits[9];
                case 12:
                    return CheckDigit(digits, IndividualInnWeights11) == digits[10]
                           && CheckDigit(digits, IndividualInnWeights12) == digits[11];
                default:
                    return false;
            }
        }

        private static int CheckDigit(int[] digits, int[] weights)
        {
            return weights.Select((w, i) => w * digits[i]).Sum() % 11 % 10;
        }
    }
}
