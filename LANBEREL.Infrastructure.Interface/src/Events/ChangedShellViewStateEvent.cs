using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие изменения состояния главного окна приложения
    /// </summary>
    public class ChangedShellViewStateEvent : CompositePresentationEvent<ChangedShellViewStateEventArgs>
    {
    }
}
