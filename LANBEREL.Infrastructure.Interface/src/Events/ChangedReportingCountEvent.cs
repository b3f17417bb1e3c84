using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие, сообщающее, что количество документов/ записок аналитики изменилось
    /// </summary>
    public class ChangedReportingCountEvent : CompositePresentationEvent<ChangedReportingCountEventArg>
    {
        
    }
}
