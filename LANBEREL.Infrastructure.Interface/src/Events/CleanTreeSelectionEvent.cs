using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Очищает текущий выбранный элемент дерева
    /// </summary>
    public class CleanTreeSelectionEvent : CompositePresentationEvent<ModuleType?>
    {
    }
}
