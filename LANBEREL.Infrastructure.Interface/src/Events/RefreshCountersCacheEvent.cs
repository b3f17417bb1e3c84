using LANBEREL.Utility.Prism;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на обновление кеша счетчиков (кэш находится во view model дерева)
    /// </summary>
    public class RefreshCountersCacheEvent : CompositeEventWithWaitSubscribers<object>
    {
    }
}
