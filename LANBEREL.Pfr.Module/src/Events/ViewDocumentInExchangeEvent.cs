using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на просмотр из обмена дирректории определенного типа
    /// </summary>
    internal class ViewDocumentInExchangeEvent: CompositePresentationEvent<ViewExchangeEventArgs>
                                                        
    {
       
    }
}
