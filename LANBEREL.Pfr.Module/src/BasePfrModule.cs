/*
 * Provides the shared base for the ПФР business module: it always lets the module run and gives
 * derived modules a helper that registers a periodic background job. The job refreshes post-server
 * settings, connections and departments. The helper resolves its services from the base class
 * container, reads its on/off switch and its schedule from application settings, and hands one
 * compound activity to the supplied scheduler.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Класс модуля Пенсионного фонда
    /// </summary>
    public abstract class BasePfrModule : BusinessModule {
        public const String CAPTION = "ПФР";

        /// <summary>
        /// Конструктор службного класса
        /// </summary>
        public BasePfrModule(IUnityContainer container) : base(container) { }


        /// <summary>
        /// Always returns true, so nothing in this module stops it from running.
        /// </summary>
        protected override bool CanRunModule() {
            return true;
        }

        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler) {
            // Задача фоновой синхронизации связей
            var servicesApi = _container.Resolve<IPfrActivitiesSet>();
            var settingsService = _container.Resolve<IApplicationSettingsService>();
            // When this setting is false nothing is scheduled, and the day, hour and minute
            // settings are never read.
            if (settingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings")) {
                // название работы, в котором будет выполняться задача
                var workName = "pfr:PfrConnectionsSettingsUpdateWorkName";
                var schedule = settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");
                int hour = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour");
                int minute = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute");
                // The three update steps are wrapped in one compound activity, so the scheduler
                // runs them as a single job each time it fires.
                var activity = new CompoundActivity(false,
                    servicesApi.GetUpdatePostServerSettingsActivity(UpdateMode.Update), 
                    servicesApi.GetUpdateAllConnectionsActivity(UpdateMode.Update),
                    servicesApi.GetUpdateDepartmentsActivity(UpdateMode.Update)
                    );
                // The job is registered under a fixed work name with an empty second argument, on
                // the configured days at the configured hour and minute.
                backScheduler.SchedulePeriodicalActivity(workName, String.Empty, activity, schedule,hour,minute);
            }
        }
    }
}
