using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Tells that the connection has to be changed. The event type is its own payload.
    /// </summary>
    public class ConnectionIsNeedChangedEvent : CompositePresentationEvent<ConnectionIsNeedChangedEvent>
    {
        /// <summary>
        /// Whether the view of the created connection has to be shown.
        /// </summary>
        public Boolean IsShowView { get; set; }

        public IEnumerable<IConnection> Connections { get; set; }
    }
}
