using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// augment of actions on for company events
    /// </summary>
    public class CompanyEditCompleteEvent : CompositePresentationEvent<CompanyEditCompleteEventArgs>
    {
    }
}
