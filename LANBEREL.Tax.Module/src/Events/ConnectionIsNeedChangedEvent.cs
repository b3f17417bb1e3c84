using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The event type is its own payload: whether the connection settings are shown, and the connection.
    /// </summary>
    public class ConnectionIsNeedChangedEvent : CompositePresentationEvent<ConnectionIsNeedChangedEvent>
    {
        public bool IsShowView { get; set; }

        public IConnection Connection { get; set; }
    }
}
