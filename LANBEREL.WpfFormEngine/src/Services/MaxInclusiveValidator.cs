using System;

namespace LANBEREL.WpfFormEngine.Services
{
    public class MaxInclusiveValidator<T> : IValidateItem
        where T : IComparable<T>
    {
        //максимально допустимое значение
        T _maxInclusive;

        //привёдение типов
        Func<String, T> _stringToTypedValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса MaxInclusiveValidator.
        /// </summary>
        /// <param name="maxInclusive">параметр maxInclusive.</param>
        /// <param name="stringToTypedValue">Делегат для приведения типов.</param>
        public MaxInclusiveValidator(string maxInclusive, Func<String, T> stringToTypedValue)
        {
            _stringToTypedValue = stringToTypedValue;

            try
            {
                _maxInclusive = _stringToTypedValue(maxInclusive);
            }
            catch { }
        }


        /// <summary>
        /// Проверяет на соответствие стандарту.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            try
            {
                var typedValue = _stringToTypedValue(value);

                // Passes if the value is less than or equal to the bound. For bound 100, input 100
                // passes and input 101 fails. An unparsable value returns false.
                return (typedValue.CompareTo(_maxInclusive) <= 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
