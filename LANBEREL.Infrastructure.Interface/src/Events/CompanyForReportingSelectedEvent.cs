/*
 * Prism composite event that carries a CompanyForReportingSelectedEventArg payload to its
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class CompanyForReportingSelectedEvent : CompositePresentationEvent<CompanyForReportingSelectedEventArg>
    {
    }
}
