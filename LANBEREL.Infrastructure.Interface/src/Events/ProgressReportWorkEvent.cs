/*
 * Prism composite event that carries a bool payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ProgressReportWorkEvent : CompositePresentationEvent<bool>
    {
    }
}
