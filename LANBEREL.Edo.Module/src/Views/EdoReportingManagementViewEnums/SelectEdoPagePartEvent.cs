using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.Module.Views.EdoReportingManagementViewEnums;

namespace LANBEREL.Edo.Module.Views.EdoReportingManagementViewEvents
{
    /// <summary>
    /// Событие выбора показываемой части страницы отчетности
    /// </summary>
    public class SelectEdoPagePartEvent : CompositePresentationEvent<EdoPagePartsNames>
    {
    }
}
