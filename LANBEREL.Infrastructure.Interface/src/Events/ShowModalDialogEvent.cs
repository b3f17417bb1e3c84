using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие показа диалога
    /// </summary>
    public class ShowModalDialogEvent : CompositePresentationEvent<BaseCanCloseContent>
    {
    }
}
