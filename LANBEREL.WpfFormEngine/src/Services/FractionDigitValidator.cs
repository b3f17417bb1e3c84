using System.Linq;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.Services
{
    /// <summary>
    /// Валидатор контрола по формату дробных чисел.
    /// </summary>
    public class FractionDigitValidator: IValidateItem
    {
        private int _fractionDigits;


        /// <summary>
        /// Инициализирует новый экземпляр класса FractionDigitValidator.
        /// </summary>
        /// <param name="fraction">Задаёт максимальное количество цифр в дробной части.</param>
        public FractionDigitValidator(int fraction)
        {
            _fractionDigits = fraction;
        }


        /// <summary>
        /// Проверяет на соответствие стандарту.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            bool result = true;

            var parts = value.Split(FormFunctionHelper.FloatSeparator);
            // More than one separator is rejected outright, so "1.2.3" fails.
            if (parts.Count() > 2)
                return false;

            int fractionNumbers = 0;

            if (parts.Count() != 1)
            {
                // A trailing separator with no digits after it, such as "12.", is rejected. A
                // value with no separator counts as 0 fraction digits.
                if (!string.IsNullOrEmpty(parts[1]))
                {
                    fractionNumbers = parts[1].Length;
                }
                else
                {
                    return false;
                }
            }

            if (fractionNumbers > _fractionDigits)
            {
                return false;
            }
            
            return result;
        }
    }
}
