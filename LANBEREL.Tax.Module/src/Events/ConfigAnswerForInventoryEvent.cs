using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The answer-to-demand data has been configured and goes back to the document.
    /// </summary>
    internal class ConfigAnswerForInventoryEvent : CompositePresentationEvent<AnswerForInventoryOpenEventArg>
    {
    }
}
