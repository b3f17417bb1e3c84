using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие заполнения и получения параметров 
    /// </summary>
    public class SelectReportParamsEvent : CompositePresentationEvent<FillReportingCreateParamsEventArgs>
    {
    }
}
