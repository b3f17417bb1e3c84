using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The ready-to-send documents list filter changed.
    /// </summary>
    public class ReadyToSendDocumentsFilterChangedEvent : CompositePresentationEvent<ReadyToSendDocumentsFilterChangedArg>
    {
    }
}
