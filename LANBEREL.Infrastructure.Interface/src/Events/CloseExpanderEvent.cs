using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Собитие закрытия панели с выбором действий для загруженного документа
    /// </summary>
    public class CloseExpanderEvent : CompositePresentationEvent<CloseExpanderEvent>
    {

    }
}
