using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сообщающее о необходимости обновить список документов или записок аналитики
    /// </summary>
    public class UpdateReportingListEvent : CompositePresentationEvent<ModuleType>
    {
    }
}
