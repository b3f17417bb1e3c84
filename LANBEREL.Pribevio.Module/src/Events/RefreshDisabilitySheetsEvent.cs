using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Asks the sick-leave sheet lists to reload; the payload carries nothing.
    /// </summary>
    public class RefreshDisabilitySheetsEvent : CompositePresentationEvent<object>
    {
    }
}
