using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Параметры перехода к одной из вкладок верхней панели
    /// </summary>
    public class HeaderNavigationEventArg
    {
        /// <summary>
        /// Refreshing is on by default. Pass false to switch tabs while keeping the data already
        /// loaded.
        /// </summary>
        public HeaderNavigationEventArg(HeaderPartsNames tab, bool needRefreshData = true)
        {
            Tab = tab;
            NeedRefreshData = needRefreshData;
        }

        /// <summary>
        /// Вкладка, которая будет отображена
        /// </summary>
        public HeaderPartsNames Tab { get; private set; }

        /// <summary>
        /// Необходимость обновления текущих данных
        /// </summary>
        public bool NeedRefreshData { get; private set; }
    }

}
