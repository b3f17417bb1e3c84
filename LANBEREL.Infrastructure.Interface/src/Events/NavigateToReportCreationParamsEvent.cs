using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие перехода к фильтру выбора компаний и периода для создания отчетных форм
    /// </summary>
    public class NavigateToReportCreationParamsEvent : CompositePresentationEvent<ModuleType>
    {
    }
}
