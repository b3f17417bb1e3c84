using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// событие на выбор элемента в дереве навигации
    /// </summary>
    internal class PfrTreeNodeSelectionEvent: CompositePresentationEvent<PfrTreeNodeSelectionArg>
    {
         
    }
}
