using System.Text.RegularExpressions;

namespace LANBEREL.WpfFormEngine.Services
{
    public class IntegerValidator : IValidateItem
    {
        //регулярно выражение.
        private static Regex Result = new Regex(@"\A\s*(-0*[1-9])?\d*\s*\Z");

        /// <summary>
        /// Функция валидации.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли.</returns>
        bool IValidateItem.Validate(string value)
        {
            // Allows surrounding whitespace and an empty or whitespace-only string. A minus sign
            // must be followed by a nonzero digit, so "-0" fails and "-007" passes.
            return Result.IsMatch(value);
        }
    }
}
