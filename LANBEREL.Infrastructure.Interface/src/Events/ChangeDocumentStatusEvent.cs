using System;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие об изменении состояния письма
    /// </summary>
    public class ChangeDocumentStatusEvent : CompositePresentationEvent<EventArgs>
    {
    }
}
