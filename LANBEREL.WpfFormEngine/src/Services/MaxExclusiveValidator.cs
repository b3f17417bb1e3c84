using System;

namespace LANBEREL.WpfFormEngine.Services
{
    public class MaxExclusiveValidator<T> : IValidateItem  
        where T : IComparable<T>
    {
        //максимально допустимое значение
        T _maxInclusive;

        //привёдение типов
        Func<String, T> _stringToTypedValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса MaxExclusiveValidator.
        /// </summary>
        /// <param name="maxInclusive">параметр maxInclusive.</param>
        /// <param name="stringToTypedValue">Делегат для приведения типов.</param>
        public MaxExclusiveValidator(string maxInclusive, Func<String, T> stringToTypedValue)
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

                // Passes only if the value is strictly less than the bound. For bound 10, input 10
                // fails and input 9 passes. An unparsable value returns false.
                return (typedValue.CompareTo(_maxInclusive) < 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
