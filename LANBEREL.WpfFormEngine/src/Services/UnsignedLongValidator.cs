namespace LANBEREL.WpfFormEngine.Services
{
    public class UnsignedLongValidator : IValidateItem
    {      
        /// <summary>
        /// Функция валидации.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли.</returns>
        bool IValidateItem.Validate(string value)
        {
            ulong x;
            // This parses ulong, so the accepted range is 0 to 18446744073709551615 and negative
            // values fail.
            return ulong.TryParse(value, out x);
        }
    }
}
