namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Шаг цепочки после правила скрытия: можно добавить правила видимости или получить результат.
    /// </summary>
    public interface IVisibilityWithResult : IVisibilityObject, IVisibleSection
    {
    }
}
