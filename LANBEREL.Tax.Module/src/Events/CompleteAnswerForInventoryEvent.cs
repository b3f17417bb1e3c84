using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The answer to a demand has been completed.
    /// </summary>
    public class CompleteAnswerForInventoryEvent : CompositePresentationEvent<bool>
    {
    }
}
