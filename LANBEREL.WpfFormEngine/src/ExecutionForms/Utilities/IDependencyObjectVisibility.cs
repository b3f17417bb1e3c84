namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Объект правил видимости элемента: с него начинается цепочка выбора правил.
    /// </summary>
    public interface IDependencyObjectVisibility : IInInline, IVisibilityWithResult, ISectionParantVisibility, IFillSectionInfo
    {
    }
}
