using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие при закрытии модальных окон
    /// </summary>
    public class GoToRecentReportEvent : CompositePresentationEvent<EventArgs>
    {

    }
}
