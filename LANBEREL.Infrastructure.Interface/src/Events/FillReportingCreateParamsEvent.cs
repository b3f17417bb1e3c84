/*
 * Prism composite event that carries a FillReportingCreateParamsEventArgs payload to its
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class FillReportingCreateParamsEvent : CompositePresentationEvent<FillReportingCreateParamsEventArgs>
    {
    }
}
