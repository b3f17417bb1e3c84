/*
 * Provides a base for the module's startup classes that lets the module always run and can
 * register a periodic background job which refreshes connection settings. The job is scheduled
 * only when an application setting turns it on, and its days, hour and minute come from further
 * settings.
 */
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using System.Collections.Generic;

namespace LANBEREL.Pribevio.Module
{
    public abstract class BasePribevioModule : BusinessModule
    {
        public const string CAPTION = "ФСС";

        public BasePribevioModule(IUnityContainer container)
            : base(container)
        {

        }

        protected override bool CanRunModule()
        {
            return true;
        }

        /// <summary>
        /// When the auto-update setting is false nothing is scheduled, so callers can invoke this
        /// without checking the setting first. The schedule takes a set of weekdays plus a single
        /// hour and minute, so every listed day shares one time of day.
        /// </summary>
        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler)
        {
            var activityResolver = _container.Resolve<IPribevioActivitiesSet>();
            var settingsService = _container.Resolve<IApplicationSettingsService>();

            if (settingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings"))
            {
                var days = settingsService.GetSetting<IEnumerable<System.DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");

                var hours = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour");
                var mins = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute");

                // Combines the certificate update and the post server update, both in Update mode,
                // into one activity handed to the scheduler.
                var activity = new CompoundActivity(false,
                    activityResolver.GetUpdatePribevioCertificateActivity(UpdateMode.Update),
                    activityResolver.GetUpdatePostServerActivity(UpdateMode.Update));

                backScheduler.SchedulePeriodicalActivity(
                    "pribevio:PribevioConnectionsSettingsUpdateWorkName",
                    string.Empty,
                    activity,
                    days,
                    hours,
                    mins);
            }
        }
    }
}
