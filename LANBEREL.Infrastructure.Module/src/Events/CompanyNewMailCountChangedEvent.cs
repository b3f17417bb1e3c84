using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using System;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Module.Events
{
    /// <summary>
    /// Событие обновления кол-ва новых сообщений у организаций
    /// </summary>
    class CompanyNewMailCountChangedEvent : CompositePresentationEvent<IDictionary<Guid, int>>
    {
    }
}
