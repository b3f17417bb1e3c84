using System;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.Services
{
    class TotalDigitsValidator : IValidateItem
    {
        //Максимальное допустимое количество цифр в числе. 
        private int _totalDigits;


        /// <summary>
        /// Инициализирует новый экземпляр класса TotalDigitsValidator.
        /// </summary> 
        /// <param name="totalDigits">Максимальное допустимое количество цифр в числе.</param>
        public TotalDigitsValidator(int totalDigits)
        {            
            _totalDigits = totalDigits;
        }

        /// <summary>
        /// Проверяет на соответствие стандарту.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            // Only the separator is removed before counting, so a sign is counted too. With a
            // limit of 5, "123.45" passes (5 characters) and "-123.45" fails (6 characters).
            var unformatedValue = value.Replace(FormFunctionHelper.FloatSeparator.ToString(),"");
            return _totalDigits >= unformatedValue.Length;
        }
    }
}
