using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Request information about correct company
    /// </summary>
    public class CorrectCompanyBeforeSaveInfoEvent : CompositePresentationEvent<CorrectCompanyBeforeSaveInfoEventArg>
    {
    }
}
