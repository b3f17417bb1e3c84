using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The navigation tree chose the ready-to-send node: same payload as ReadyToSendDocumentsFilterChangedEvent.
    /// </summary>
    public class ReadyToSendDocumentsTreeFilterChangedEvent : CompositePresentationEvent<ReadyToSendDocumentsFilterChangedArg>
    {
    }
}
