using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сообщающее, что количество документов/ записок аналитики изменилось
    /// </summary>
    public class ChangedReportingInfoEvent : CompositePresentationEvent<ChangedReportingInfoEventArg>
    {
    }
}
