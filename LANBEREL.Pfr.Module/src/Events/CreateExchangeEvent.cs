using System.CodeDom;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на создание обмена по определенному документу
    /// </summary>
    class CreateExchangeEvent: CompositePresentationEvent<CreateExchangeEventArgs>
    {
         
    }
}
