using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие перехода к настройкам
    /// </summary>
    public class RequestNavigateSettings : CompositePresentationEvent<bool>
    {

    }
}
