namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс для получения признака видимости секции формы
    /// Правила отрисовки, вычисляются в зависимости от режима
    /// в котором открыта форма - редактирования или просмотра
    /// </summary>
    public interface IVisibleSection:IGetVisibility
    {
        /// <summary>
        /// Next step of the rule chain, leading to the section fill rule.
        /// </summary>
        IFillSectionInfo SectionVisibilityRule();
    }
}
