using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.Filter
{
    /// <summary>
    /// Описывает объект, который обработает IFilterSource
    /// </summary>
    /// <typeparam name="TFiltered">тип фильтруемого объекта</typeparam>
    /// <typeparam name="TSourceType">Индентификатор источника фильтрации</typeparam>
    public interface IFilterHandler<TFiltered, TSourceType>
    {
        /// <summary>
        /// Lets a caller choose a handler for a source before calling Handle on it.
        /// </summary>
        bool CanHandle(IFilterSource<TSourceType> source);

        /// <param name="source">Источник</param>
        ISpecification<TFiltered> Handle(IFilterSource<TSourceType> source);
    }
}
