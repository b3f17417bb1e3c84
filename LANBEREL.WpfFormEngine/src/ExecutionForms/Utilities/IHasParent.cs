namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Интерфейс для получения признака доступности родителя, для того что бы
    /// показывать элемент - он должен быть виден
    /// А элемент, по умолчанию, выставляет в визуализации Visibility="Collapsed"
    /// </summary>
    public interface IHasParent: IGetVisibility
    {
        /// <summary>
        /// Next step of the rule chain; the parent rule leads to the section visibility rule.
        /// </summary>
        IVisibleSection HasParentRule();
    }
}
