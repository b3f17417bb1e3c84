using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Собитие выполнения активности для получения отчетности
    /// </summary>
    public class ActivityRunReportingEvent : CompositePresentationEvent<ActivityRunReportingEventArg>
    {
    }
}
