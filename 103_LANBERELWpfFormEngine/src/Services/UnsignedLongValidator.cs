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
            uint x;
            // This parses uint, not ulong, so the accepted range is 0 to 4294967295 and negative
            // values fail.
            return uint.TryParse(value, out x);
        }
    }
}
