using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// The message about the errors in the representative
    /// </summary>
    public class RepresentativeErrorsChangedEvent
        : CompositePresentationEvent<ICompany>
    {
    }
}
