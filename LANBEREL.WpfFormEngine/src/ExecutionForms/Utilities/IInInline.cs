namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс для получения признака об скрытии и не учитывания текущего элемента
    /// в рендеренге
    /// </summary>
    public interface IInInline
    {
        /// <summary>
        /// Метод удаляющий старый элемент и возвращающий информацию о том скрыла или нет
        /// </summary>
        /// <returns>true - если элемент удалён из рендеренга, false - нечего не сделано</returns>
        IVisibilityWithResult InlineRule();
    }
}
