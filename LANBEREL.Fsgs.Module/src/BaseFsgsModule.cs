/*
 * Gives FSGS modules a base that always allows the module to run, plus two helpers that schedule
 * periodic background updates. Each helper resolves the activity set and the settings service from
 * the shared container and reads an on/off flag. When the flag is on, it reads the days, hour and
 * minute and registers one activity with the scheduler passed in. A derived module calls these
 * helpers during its own initialization, after it has registered IFsgsActivitiesSet and the
 * scheduler.
 */
using Microsoft.Practices.Unity;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using System;
using LANBEREL.Fsgs.DAL.Facade;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Module
{
    public abstract class BaseFsgsModule : BusinessModule
    {
        public const string CAPTION = "ФСГС";

        public BaseFsgsModule(IUnityContainer container)
            : base(container) { }

        protected override bool CanRunModule()
        {
            // The base class checks nothing else, so this module is never refused a start.
            return true;
        }

        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler)
        {
            IFsgsActivitiesSet activitySet = _container.Resolve<IFsgsActivitiesSet>();
            IApplicationSettingsService settingsService = _container.Resolve<IApplicationSettingsService>();
            // When the flag is false, the method returns without touching the scheduler, so no
            // connection-settings work is added.
            if (settingsService.GetSetting<Boolean>("inf:UseAutoUpdateConnectionsSettings"))
            {
                IEnumerable<DayOfWeek> updateDays = settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");
                Int32 updateHour = settingsService.GetSetting<Int32>("inf:UpdateConnectionsSettingsHour");
                Int32 updateMinute = settingsService.GetSetting<Int32>("inf:UpdateConnectionsSettingsMinute");
                // Bundles the three Update-mode activities into one schedulable unit, in the order
                // connections, departments info, post server.
                CompoundActivity compActivity = new CompoundActivity(
                    false,
                    activitySet.GetUpdateAllConnectionsActivity(UpdateMode.Update),
                    activitySet.GetUpdateDepartmentsInfoActivity(UpdateMode.Update),
                    activitySet.GetUpdatePostServerActivity(UpdateMode.Update)
                );
                // The work runs on the configured days at updateHour:updateMinute, for example 3
                // and 30 give 03:30.
                backScheduler.SchedulePeriodicalActivity("fsgs:FsgsConnectionsSettingsUpdateWorkName", String.Empty, compActivity, updateDays, updateHour, updateMinute);
            }
        }

        protected void BackWorkUpdateFsgsForms(IBackgroundScheduler backScheduler)
        {
            IFsgsActivitiesSet activitySet = _container.Resolve<IFsgsActivitiesSet>();
            IApplicationSettingsService settingsService = _container.Resolve<IApplicationSettingsService>();
            // Same pattern as the connection-settings helper, but with its own flag and timing
            // keys, so the two updates are switched on and timed independently.
            if (settingsService.GetSetting<Boolean>("inf:UseAutoUpdateFsgsForms"))
            {
                IEnumerable<DayOfWeek> updateDays = settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:FsgsFormsUpdateDays");
                Int32 updateHour = settingsService.GetSetting<Int32>("inf:UpdateFsgsFormsHour");
                Int32 updateMinute = settingsService.GetSetting<Int32>("inf:UpdateFsgsFormsMinute");
                // Only the forms activity is scheduled here, not wrapped in a compound activity.
                IUpdateActivity updateActivity = activitySet.GetUpdateFormsActivity(UpdateMode.Update);
                backScheduler.SchedulePeriodicalActivity("fsgs:FsgsFormsUpdateWorkName", String.Empty, updateActivity, updateDays, updateHour, updateMinute);
            }
        }
    }
}
