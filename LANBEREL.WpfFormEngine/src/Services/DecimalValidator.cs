/*
 * Accepts a value only if XmlConvert.ToDecimal can parse it; any exception thrown by the parse
 * turns into false.
 */
using System;
using System.Xml;

namespace LANBEREL.WpfFormEngine.Services
{
    public class DecimalValidator : IValidateItem
    {  
        /// <summary>
        /// Функция валидации.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли.</returns>
        bool IValidateItem.Validate(string value)
        {
            bool result = true;

            try
            {
                // XmlConvert reads the invariant XML form, so "1.5" passes and "1,5" fails.
                XmlConvert.ToDecimal(value);
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
