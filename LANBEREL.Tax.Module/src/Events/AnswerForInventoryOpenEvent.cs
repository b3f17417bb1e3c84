using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Opens the answer-to-demand data for configuring.
    /// </summary>
    internal class AnswerForInventoryOpenEvent : CompositePresentationEvent<AnswerForInventoryOpenEventArg>
    {
    }
}
