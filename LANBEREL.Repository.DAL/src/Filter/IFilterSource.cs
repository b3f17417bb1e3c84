namespace LANBEREL.Repository.Filter
{
    /// <summary>
    /// Описывает объект, который выступает источником указаний к фильтрации
    /// </summary>
    /// <typeparam name="TSourceType">Идентификатор источника фильтрации</typeparam>
    public interface IFilterSource<TSourceType>
    {
        /// <summary>
        /// Untyped payload. TypeSource uses the same key type that IFilter.RemoveFilterByKey takes.
        /// </summary>
        object ObjectSource { get; }
        TSourceType TypeSource { get; }
    }
}
