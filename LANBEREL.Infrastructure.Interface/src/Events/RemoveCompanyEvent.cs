using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Invokes when company for remove is detected
    /// </summary>
    public class RemoveCompanyEvent : CompositePresentationEvent<ICollection<IForCompanyActivity>>
    {
    }
}
