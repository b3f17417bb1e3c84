/*
 * Prism composite event that carries a ShowReportingSettingsEventArg payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class ShowReportingSettingsEvent : CompositePresentationEvent<ShowReportingSettingsEventArg>
    {
    }
}
