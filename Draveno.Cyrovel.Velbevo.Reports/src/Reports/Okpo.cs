using System;
using System.Text.RegularExpressions;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    /// <summary>
    /// Хелпер для работы с ОКПО
    /// </summary>
    public static class Okpo
    {
        private const int MaxOkpoLength = 14;

        /// <summary>
        /// Нормализация значения ОКПО:
        /// - ОКПО преобразуется в числовое значение и дополняется нулями до ближайшей 
        /// из длин 8, 10, 12, 14 символов
        /// </summary>
        /// <param name="okpo">ОКПО</param>
        /// <returns>ОКПО с заполнением нулями до ближайшей из длин 8, 10, 12, 14</returns>
        public static string Normalize(string okpo)
        {
            // Input that is null, empty, longer than 14 characters or not an Int64 is returned
            // unchanged, not rejected.
            long numOkpo;
            if (string.IsNullOrEmpty(okpo) || okpo.Length > MaxOkpoLength || !Int64.TryParse(okpo, out numOkpo))
            {
                return okpo;
            }

            // The padded length comes from the original text length, including leading zeros. For
            // example, "123" becomes "00000123" and "123456789" becomes "0000123456789" at 10
            // digits.
            var realLength = okpo.Trim().Length;
            var requireLength = realLength > 8
                                ? realLength > 10
                                  ? realLength > 12
                                    ? 14
                                    : 12
                                  : 10
                                : 8;
            // A custom format of N zeros pads with leading zeros to at least N digits.
            return numOkpo.ToString(new string('0', requireLength));
        }

        /// <summary>
        /// Проверяет, является ли переданная строка корректным значением ОКПО.
        /// </summary>
        /// <param name="source">Проверяемая строка.</param>
        /// <param name="okpo">ОКПО, переданный строкой. Возвращает стандартное значение ОКПО в случае 
        /// совпадения строки с шаблоном, иначе null.</param>
        /// <returns>Возвращает признак того, является ли переданная строка корректным значением ОКПО.</returns>
        public static bool TryParse(string source, out string okpo)
        {
            // Only 1 to 14 ASCII-style digits pass. Signs and spaces, which Int64.TryParse would
            // accept, are rejected here. A null source throws from Regex.IsMatch.
            var result = s_validationRegex.IsMatch(source);

            okpo = result ? Normalize(source) : null;

            return result;
        }

        private static readonly Regex s_validationRegex = new Regex("^\\d{1,14}$");
    }
}
