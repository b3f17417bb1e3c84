using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.WpfFormEngine.Services
{
    public class EnumerationValidator :IValidateItem
    {
        //значения элемента
        private IEnumerable<String> _enumeration;

        /// <summary>
        /// Инициализирует новый экземпляр класса EnumerationValidator.
        /// </summary>
        /// <param name="enumeration"> Значения элемента.</param>
        public EnumerationValidator(IEnumerable<String> enumeration)
        {
            _enumeration = enumeration;
        }

        /// <summary>
        /// Проверяет соответствует ли данное значеине данному шаблону.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли стандарту.</returns>
        public bool Validate(string value)
        {
            // Comparison is exact and ordinal: case and whitespace matter. An empty enumeration
            // rejects every value.
            return _enumeration.Any(e => e == value);
        }
    }
}
