using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Закрытие индикатора плнесения данных в уже выгруженную декларацию
    /// </summary>
    public class CloseProgressOnDocumentError : CompositePresentationEvent<CloseProgressOnDocumentError>
    {
    }
}
