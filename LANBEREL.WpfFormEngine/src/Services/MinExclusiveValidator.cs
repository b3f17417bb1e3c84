using System;

namespace LANBEREL.WpfFormEngine.Services
{
    public class MinExclusiveValidator<T> :  IValidateItem
        where T : IComparable<T>
    {
        //минимально допустимое значение
        T _maxInclusive;

        //привёдение типов
        Func<String, T> _stringToTypedValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса MinExclusiveValidator.
        /// </summary>
        /// <param name="maxInclusive">параметр maxInclusive.</param>
        /// <param name="stringToTypedValue">Делегат для приведения типов.</param>
        public MinExclusiveValidator(string maxInclusive, Func<String, T> stringToTypedValue)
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

                // Passes only if the value is strictly greater than the bound. For bound 0, input
                // 0 fails and input 1 passes. If the bound failed to parse, the comparison is made
                // against default(T).
                return (typedValue.CompareTo(_maxInclusive) > 0);
            }
            catch
            {
                return false;
            }
        }
    }
}
