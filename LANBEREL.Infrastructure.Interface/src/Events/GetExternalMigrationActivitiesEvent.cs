using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие запроса списка дейтвий для миграции по внешней связи
    /// </summary>
    public class GetExternalMigrationActivitiesEvent : CompositePresentationEvent<List<IExternalMigrationActivity>>
    {
    }
}
