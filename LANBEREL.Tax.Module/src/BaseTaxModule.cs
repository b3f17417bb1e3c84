/*
 * Base class for tax business modules. It supplies a caption constant, lets the module run
 * unconditionally, and offers two helpers that register periodic background updates with a
 * scheduler. Each helper resolves its services from the Unity container and reads an on/off flag
 * from application settings. Only when that flag is true does it read the weekdays, hour and
 * minute and schedule one update activity under a fixed work name. The helpers are protected, so a
 * subclass calls them with its own scheduler; when a flag is false nothing is scheduled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Unity;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module
{
    public abstract class BaseTaxModule : BusinessModule
    {
        #region Constants

        public const string CAPTION = "ФНС";

        #endregion
  
        #region Constructor

        /// <summary>
        /// Only passes the container to the base class; the helpers below resolve their services
        /// from it through _container each time they run.
        /// </summary>
        public BaseTaxModule(IUnityContainer container)
            : base(container)
        {

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true unconditionally, so the base class never sees this module as unable to run.
        /// </summary>
        protected override bool CanRunModule()
        {
            return true;
        }

        #endregion

        // обновление настроек подключения
        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler)
        {
            ITaxActivitiesSet activitiesSet = _container.Resolve<ITaxActivitiesSet>();
            IApplicationSettingsService settingsService = _container.Resolve<IApplicationSettingsService>();

            // When this flag is false the method returns without touching the scheduler, so
            // connection settings are never refreshed automatically.
            bool useAutoConnectionUpdate = settingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings");
            if (useAutoConnectionUpdate)
            {
                IEnumerable<DayOfWeek> updateDays = settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");
                int updateHour = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour");
                int updateMinute = settingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute");

                // Post server settings and certificates are refreshed as one compound activity
                // under a single schedule entry, both in update mode.
                IActivity compoundActivity = new CompoundActivity(false, activitiesSet.GetUpdatePostServerActivity(UpdateMode.Update), activitiesSet.GetUpdateCertificatesActivity(UpdateMode.Update));
                // The days, hour and minute read above are passed unchanged to the scheduler under
                // this work name.
                backScheduler.SchedulePeriodicalActivity("tax:TaxConnectionsSettingsUpdateWorkName", string.Empty, compoundActivity, updateDays, updateHour, updateMinute);
            }
        }

        // обновление шаблонов документов
        protected void BackWorkUpdateTaxTemplates(IBackgroundScheduler backScheduler)
        {
            ITaxActivitiesSet activitiesSet = _container.Resolve<ITaxActivitiesSet>();
            IApplicationSettingsService settingsService = _container.Resolve<IApplicationSettingsService>();
            ITaxSettingsService taxSettings = _container.Resolve<ITaxSettingsService>();

            // Same gate as for connections: with the flag off, no template update is scheduled and
            // the template and cache paths are never read.
            bool useAutoUpdate = settingsService.GetSetting<bool>("inf:UseAutoUpdateTaxTemplates");
            if (useAutoUpdate)
            {
                IEnumerable<DayOfWeek> updateDays = settingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:TaxTemplatesUpdateDays");
                int updateHour = settingsService.GetSetting<int>("inf:UpdateTaxTemplatesHour");
                int updateMinute = settingsService.GetSetting<int>("inf:UpdateTaxTemplatesMinute");

                string templatesDirectory = taxSettings.PrintTemplatesDirectoryPath;
                // The cache file lives inside the templates directory: a directory "Templates"
                // yields "Templates\cache.xml", and both paths go to the activity.
                string cacheFilePath = Path.Combine(templatesDirectory, @"cache.xml");
                IUpdateActivity activity = activitiesSet.GetUpdateTemplatesActivity(UpdateMode.Update, templatesDirectory, cacheFilePath);

                backScheduler.SchedulePeriodicalActivity("tax:TaxTemplatesUpdateWorkName", string.Empty,
                                                         activity, updateDays, updateHour, updateMinute);
            }
        }
    }
}
