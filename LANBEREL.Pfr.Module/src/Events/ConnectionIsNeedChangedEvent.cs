using System;
using System.CodeDom;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие, уведомляющее, что нужно изменить соединение
    /// </summary>
    class ConnectionIsNeedChangedEvent: CompositePresentationEvent<ConnectionIsNeedChangedEvent>
    {
        /// <summary>
        /// Нужно ли показать представление созданного соединения
        /// </summary>
        public Boolean IsShowView
        {
            get;
            set;
        }

        /// <summary>
        /// The event type is its own payload, so these values travel with each published instance.
        /// </summary>
        public IEnumerable<IConnection> Connections
        {
            get;
            set;
        }
    }
}
