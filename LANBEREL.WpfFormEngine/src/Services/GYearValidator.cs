using System.Text.RegularExpressions;

namespace LANBEREL.WpfFormEngine.Services
{
    public class GYearValidator :IValidateItem
    {
        // длину gYear = 4 (Год)
        public static readonly int? length = 4;

        // регулярные выражения для проверки gYear.
        private static readonly string strRegex = @"[0-9]{4}";
        
        //экземпляра регулярного выражения.
        private static readonly Regex regex = new Regex(strRegex, RegexOptions.Compiled);

        /// <summary>
        /// Проверяет на соответствие стандарту.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            // The pattern is unanchored, so the extra length check makes the match cover the whole
            // value. "2015" passes, but " 2015" and "20150" fail.
            Match match = regex.Match(value);

            return match.Success && match.Length == value.Length;
        }
    }
}
