using LANBEREL.Utility.Specifications;

namespace LANBEREL.Repository.Filter
{
    /// <summary>
    /// Описывает объект, осуществляющий фильтрацию
    /// </summary>
    /// <typeparam name="TFiltered">тип фильтруемого объекта</typeparam>
    /// <typeparam name="TSourceType">Инедентификатор источника фильтрации</typeparam>
    public interface IFilter<TFiltered, TSourceType>
    {
        /// <summary>
        /// Текущая cпецификация, которая является выборкой всех спекификаций по ключам в соответсвии с флагами
        /// </summary>
        ISpecification<TFiltered> CurrentFilter { get; }

        /// <summary>
        /// The source's TypeSource has the same type as the key that RemoveFilterByKey accepts.
        /// </summary>
        void SetFilterBy(IFilterSource<TSourceType> filterSource);
        void RemoveFilterByKey(TSourceType filterSourceType);
        /// <summary>
        /// Unlike RemoveFilterByKey, which takes a single key, this takes no key.
        /// </summary>
        void ClearFilter();
    }
}
