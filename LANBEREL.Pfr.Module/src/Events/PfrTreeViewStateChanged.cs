using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// уведомляет о том, что состояние дерева навигации изменилось.
    /// добавление/удаление запросов и документов, 
    /// обновление состояния соединения
    /// </summary>
    public class PfrTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes>
    {
        
    }
}
