using System;
using System.Text;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;

namespace LANBEREL.Pfr.LogicLayer.Extensions
{
    /// <summary>
    /// Helpers for the values of the pension fund exchange.
    /// </summary>
    public static class PfrExtensions
    {
        /// <summary>
        /// Region code of a registration number (its first three digits, "069-..." gives "069").
        /// </summary>
        public static string GetPFRRegionCode(this string registrationNumber)
        {
            if (string.IsNullOrEmpty(registrationNumber))
                return string.Empty;
            var digits = registrationNumber.Trim();
            return digits.Length < 3 ? digits : digits.Substring(0, 3);
        }

        /// <summary>
        /// The text with every line break (CR LF, CR or LF) written as <see cref="Environment.NewLine"/>.
        /// </summary>
        public static string ToDefaultLineTerminators(this string text)
        {
            if (text == null)
                return null;
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Environment.NewLine);
        }

        /// <summary>
        /// Encoding of a document of the given content type.
        /// </summary>
        public static Encoding GetContentEncoding(this ContentType contentType)
        {
            return DocumentTypeClass.GetContentEncoding(contentType);
        }

        /// <summary>
        /// Moves a time of the fund's department (zone offset <paramref name="timeZone"/> hours
        /// from UTC, Moscow time when not given) to UTC.
        /// </summary>
        public static DateTime FromPFRToUtcTime(this DateTime pfrDateTime, short? timeZone)
        {
            var offset = timeZone ?? MoscowOffsetHours;
            return DateTime.SpecifyKind(pfrDateTime.AddHours(-offset), DateTimeKind.Utc);
        }

        private const int MoscowOffsetHours = 3;

        /// <summary>
        /// Encoding named in an XML declaration; false when the name is empty or unknown.
        /// </summary>
        public static bool TryGetEncodingByName(this string name, out Encoding encoding)
        {
            encoding = null;
            if (string.IsNullOrEmpty(name))
                return false;
            try
            {
                encoding = Encoding.GetEncoding(name);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
