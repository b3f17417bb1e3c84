/*
 * Answers the migration-activity request by adding the Pribevio external migration activity to the
 * list carried by the event. Each call appends exactly one item after whatever the list already
 * holds.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события GetExternalMigrationActivitiesEvent
    /// </summary>
    internal sealed class GetExternalMigrationActivitiesEventHandler : IPracticesEventHandler<List<IExternalMigrationActivity>>
    {
        private IPribevioActivitiesSet _activities;

        public GetExternalMigrationActivitiesEventHandler(IPribevioActivitiesSet activities)
        {
            _activities = activities;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="arg"></param>
        public void Handle(List<IExternalMigrationActivity> arg)
        {
            // There is no duplicate check, so each handled event appends one more activity.
            arg.Add(_activities.GetExternalMigrateActivity());
        }
    }
}
