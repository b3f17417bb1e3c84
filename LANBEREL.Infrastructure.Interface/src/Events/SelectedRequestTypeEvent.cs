using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие выбора запроса из дерева запросов
    /// </summary>
    public class SelectedRequestTypeEvent : CompositePresentationEvent<RequestType?>
    {
    }
}
