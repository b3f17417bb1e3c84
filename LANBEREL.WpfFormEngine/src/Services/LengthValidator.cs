using System;

namespace LANBEREL.WpfFormEngine.Services
{
    public class LengthValidator : IValidateItem
    {
        //минимально допустимая длина
        int? _minLength;
        //длина по умолчанию.
        int? _length;
        //максимально допустимая длина
        int? _maxLength;

        /// <summary>
        /// Инициализирует новый экземпляр класса LengthValidator.
        /// </summary>
        /// <param name="minLength">параметр minLength</param>
        /// <param name="length">параметр length</param>
        /// <param name="maxLength">параметр maxLength</param>
        public LengthValidator(int? minLength, int? length, int? maxLength)
        {            
            _minLength = minLength;
            _length = length;
            _maxLength = maxLength;
        }


        /// <summary>
        /// Функция валидации.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли.</returns>
        public bool Validate(string value)
        {

            bool result = false;

            try
            {
                // When an exact length is set, the min and max lengths are ignored. With length 3,
                // "abc" passes and "ab" fails.
                if (_length.HasValue)
                    return value.Length == _length;

                bool min = true;
                bool max = true;

                if (_minLength.HasValue)
                    min = value.Length >= _minLength;
                if (_maxLength.HasValue)
                    max = value.Length <= _maxLength;

                // Bounds that are not set do not restrict. With only max 5, the empty string
                // passes. A null value lands in the catch block and returns false.
                result = min && max;
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
