using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Событие запуска активностей\действий
    /// </summary>
    public class RunActivitiesEvent : CompositePresentationEvent<RunActivitiesEvent>
    {
        /// <summary>
        /// Список активносетй\действий
        /// </summary>
        public IDictionary<IActivity, Action> ActivitiesInfo { get; set; }
    }
}
