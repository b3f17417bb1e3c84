using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events.Exchanges
{
    /// <summary>
    /// Событие, обновление детальных данных обмена сообщениями.
    /// </summary>
    public class UpdateExchangeDetailsEvent : CompositePresentationEvent<UpdateExchangeDetailsEvent>
    {
    }
}
