using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Repository.Filter;

namespace LANBEREL.Edo.LogicLayer.Filter
{
    /// <summary>
    /// Источник для обработчика фильтра представления
    /// </summary>
    /// <remarks>Определяет необходимые параметры для проверки отображения источника в соответствии с фильтром представления</remarks>
    public class FilterViewSource
        : IFilterSource<ConnectionSourceType>
    {
        /// <summary>
        /// Визуальное состояние
        /// </summary>
        protected IFilterViewVisualState _visualState;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="FilterViewSource"/>
        /// </summary>
        /// <param name="agentName">Имя контрагента</param>
        /// <param name="inn">ИНН контрагента</param>
        public FilterViewSource(string agentName, string inn)
        {
            // The visual state is built once in the constructor and returned as ObjectSource,
            // which is what FilterViewHandler casts to IFilterViewVisualState.
            _visualState = new FilterViewVisualState(agentName, inn);
        }


        public object ObjectSource
        {
            get { return _visualState; }
        }

        /// <summary>
        /// Тип источника
        /// </summary>
        /// <remarks>Должен возвращать <see cref="ConnectionSourceType.FilterView"/></remarks>
        public ConnectionSourceType TypeSource
        {
            // This value is what FilterViewHandler.CanHandle checks, so changing it stops the
            // handler from picking this source up.
            get { return ConnectionSourceType.FilterView; }
        }


    }
}
