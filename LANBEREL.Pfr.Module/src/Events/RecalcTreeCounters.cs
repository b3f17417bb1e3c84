using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Pfr.Module.Events
{
     /// <summary>
    /// Данное событие генерируется для того, чтобы пересчитать счетчики в дереве навигации
    /// </summary>
    internal class RecalcTreeCounters: CompositePresentationEvent<ICompany>
    {

    }
}
