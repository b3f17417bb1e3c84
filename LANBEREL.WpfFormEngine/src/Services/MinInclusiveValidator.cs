using System;

namespace LANBEREL.WpfFormEngine.Services
{
    public class MinInclusiveValidator<T> : IValidateItem
        where T : IComparable<T>
    {
        //минимально допустимое значение
        T _maxInclusive;

        //привёдение типов
        Func<String, T> _stringToTypedValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса MinInclusiveValidator.
        /// </summary>
        /// <param name="maxInclusive">параметр minInclusive.</param>
        /// <param name="stringToTypedValue">Делегат для приведения типов.</param>
        public MinInclusiveValidator(string maxInclusive, Func<String, T> stringToTypedValue)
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

                // Passes if the value is greater than or equal to the bound. For bound 5, input 5
                // passes and input 4 fails. An unparsable value returns false.
                return (typedValue.CompareTo(_maxInclusive) >= 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
