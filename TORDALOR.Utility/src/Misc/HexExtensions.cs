using System;
using System.Globalization;
using System.Linq;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Преобразования между шестнадцатеричной записью и байтами (например, отпечатка сертификата).
    /// </summary>
    public static class HexExtensions
    {
        /// <summary>
        /// Байты из шестнадцатеричной записи: "0A1b" дает { 0x0A, 0x1B }; пробелы между цифрами
        /// пропускаются.
        /// </summary>
        /// <exception cref="FormatException">Нечетное число цифр или символ, не являющийся шестнадцатеричной цифрой.</exception>
        public static byte[] StringToHex(this string hex)
        {
            string digits = new string(hex.Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (digits.Length % 2 != 0)
                throw new FormatException(string.Format("Нечетное число шестнадцатеричных цифр в \"{0}\".", hex));

            var result = new byte[digits.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                if (!byte.TryParse(digits.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out result[i]))
                    throw new FormatException(string.Format("\"{0}\" не является шестнадцатеричной записью.", hex));
            }
            return result;
        }

        /// <summary>
        /// Шестнадцатеричная запись байтов через пробел, заглавными буквами: { 0x0A, 0x1B } дает "0A 1B".
        /// </summary>
        public static string HexToSpacedString(this byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }
}
