using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Closes the demand view; the payload is not used.
    /// </summary>
    public class CloseRequirementViewEvent : CompositePresentationEvent<object>
    {
    }
}
