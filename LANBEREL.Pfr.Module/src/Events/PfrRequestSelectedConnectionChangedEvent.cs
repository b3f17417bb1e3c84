using System.Diagnostics.Contracts;
using System.Security.Policy;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// выбрана новая компания в дереве
    /// </summary>
    internal class PfrRequestSelectedConnectionChangedEvent: CompositePresentationEvent<IConnection>
    {
    }
}
