using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на просмотр формы с ФИО и СНИЛС 
    /// для того, чтобы присоединить к обмену форму отчета доу
    /// </summary>
    internal class ViewFIOandSNILSEvent : CompositePresentationEvent<ViewExchangeEventArgs>
    {
        
    }
}
