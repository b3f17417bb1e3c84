using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Shows the online information service documents of a connection.
    /// </summary>
    public class ShowIonOnlineDocumentsEvent : CompositePresentationEvent<ShowIonOnlineDocumentsEvent>
    {
        public IConnection TargetConnection { get; set; }
    }
}
