using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Успешно завершение импорта пакета документов
    /// </summary>
    public class GroupImportSuccessEvent : CompositePresentationEvent<GroupImportSuccessEventArgs>
    {
    }
}
