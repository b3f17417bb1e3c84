namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс общий для получения признака об доступности к элементу.
    /// </summary>
    public interface IGetVisibility
    {
        /// <summary>
        /// Очень общий метод по указанию признака доступности
        /// </summary>
        /// <returns>Истина - если элемент отображается, ложь - если он скрыт</returns>
        bool Result();
    }
}
