using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие окончательно выбран документ в списке
    /// параметры: 
    /// IDocument - документ который отобажается в представлении
    /// </summary>
    internal class PfrDocumentSelectedEvent : CompositePresentationEvent<IDocument>
    {
        
    }
}
