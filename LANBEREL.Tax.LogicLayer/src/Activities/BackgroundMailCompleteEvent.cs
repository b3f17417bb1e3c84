using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Фоновый приём почты по подключению завершён.
    /// </summary>
    public class BackgroundMailCompleteEvent : CompositePresentationEvent<IConnection>
    {
    }
}
