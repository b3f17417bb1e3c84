using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Compoosite presentation event core functionality class
    /// SetupDirtyDocumentsListFilterEvent (Set filter checkboxes on incorrect documents report view)
    /// </summary>
    public class SetupDirtyDocumentsListFilterEvent : CompositePresentationEvent<DirtyDocumentsFilterArg>
    {
    }
}
