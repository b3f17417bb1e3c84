namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Шаг цепочки после правила видимости: проверка родителя или секции.
    /// </summary>
    public interface ISectionParantVisibility : IHasParent, IVisibleSection
    {
    }
}
