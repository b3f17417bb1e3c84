namespace LANBEREL.WpfFormEngine.Services
{
    public class IntValidator : IValidateItem
    {        
        /// <summary>
        /// Функция валидации.
        /// </summary>
        /// <param name="value">Проверяемое значение.</param>
        /// <returns>Соответствует ли.</returns>
        bool IValidateItem.Validate(string value)
        {
            int x;
            // Uses the current culture and the Int32 range: "2147483648" fails.
            return int.TryParse(value, out x);
        }
    }
}
