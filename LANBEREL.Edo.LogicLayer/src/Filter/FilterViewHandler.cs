using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Repository.Filter;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.LogicLayer.Filter
{
    /// <summary>
    /// Обработчик фильтра представления
    /// </summary>
    internal class FilterViewHandler
        : IFilterHandler<IConnection, ConnectionSourceType>
    {
        /// <summary>
        /// Хранилище спецификаций соединения
        /// </summary>
        protected IConnectionSpecificationsSet _specifications;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="FilterViewHandler"/>
        /// </summary>
        /// <param name="specifications">Хранилище спецификаций соединения</param>
        public FilterViewHandler(IConnectionSpecificationsSet specifications)
        {
            _specifications = specifications;
        }

        /// <summary>
        /// Может ли обработчик обработать указанный источник фильтра
        /// </summary>
        /// <param name="source">Источник фильтра</param>
        public bool CanHandle(IFilterSource<ConnectionSourceType> source)
        {
            return source.TypeSource == ConnectionSourceType.FilterView;
        }

        /// <summary>
        /// Обработать источник фильтра
        /// </summary>
        /// <param name="source">Источник фильтра</param>
        public ISpecification<IConnection> Handle(IFilterSource<ConnectionSourceType> source)
        {
            if (source.IsNull())
            {
                return null;
            }

            // A source of another kind yields null here rather than an exception, which the next
            // check turns into a null result.
            var visualState = source.ObjectSource as IFilterViewVisualState;

            if (visualState.IsNull())
            {
                return null;
            }

            // The agent name and INN in the visual state are not used; any valid view source gives
            // the same specification covering all available connections.
            return _specifications.AllAvailableConnections;
        }
    }
}
