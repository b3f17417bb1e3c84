using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Сохраняет документ как некорректный, требующий корректировки
    /// </summary>
	public class SaveDocumentForDirtyCopyEvent : CompositePresentationEvent<IDocumentInfo>
    {
    }
}
