namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс показывает, что поисходит проверка на заполненность информации
    /// об секции (минимальное количество повторений)
    /// </summary>
    public interface IFillSectionInfo: IGetVisibility
    {
        /// <summary>
        /// Next step in the visibility rule chain after section fill checking.
        /// </summary>
        IGetVisibility FillSectionRule();
    }
}
