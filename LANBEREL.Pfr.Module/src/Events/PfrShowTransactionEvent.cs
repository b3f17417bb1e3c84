using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на отображение любой формы
    /// </summary>
    internal class PfrShowTransactionEvent: CompositePresentationEvent<ViewTransactionEvenArgs>
    {
        
    }
}
