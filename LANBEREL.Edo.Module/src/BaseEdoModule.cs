using System;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Modules;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.Module
{
    /// <summary>
    /// Базовый класс модуля ЭДО
    /// </summary>
    public abstract class BaseEdoModule
        : BusinessModule
    {
        /// <summary>
        /// Заголовок меню модуля
        /// </summary>
        public const string CAPTION = "ЭДО";

        /// <summary>
        /// Конструктор
        /// </summary>
        public BaseEdoModule(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Установка фоновой работы по обновлению параметров подключения ЭДО-ФТС
        /// </summary>
        /// <param name="backScheduler">Планировщик фоновых работ</param>
        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler)
        {
            IEdoActivitiesSet edoActivitiesSet = _container.Resolve<IEdoActivitiesSet>();
            IEdoSettingsService edoSettingsService = _container.Resolve<IEdoSettingsService>();

            // With auto-update switched off, nothing is scheduled and any earlier schedule stays
            // untouched.
            if (!edoSettingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings"))
            {
                return;
            }

            // The job fires on each listed weekday at the configured hour and minute. The hour and
            // minute are passed to the scheduler as stored, without any range check here.
            var connSetsUpdateDays = edoSettingsService.GetSetting<System.Collections.Generic.IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");
            var connSetsUpdateHour = edoSettingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour");
            var connSetsUpdateMinute = edoSettingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute");

            // The activities are built with UpdateMode.Update, so they apply what they find; the
            // scheduler, not the activity itself, decides when they run.
            var updateConnectionParamsActivity = edoActivitiesSet.GetUpdateConnectionSettingsActivity(UpdateMode.Update);
            var updateSpecopParamsActivity = edoActivitiesSet.GetUpdateSpecopSettingsActivity(UpdateMode.Update);

            // Both refreshes run as one scheduled unit, connection settings first and then
            // special-operation settings. The meaning of the false flag is defined by
            // CompoundActivity and is not shown here.
            var compActivity = new CompoundActivity(false, updateConnectionParamsActivity, updateSpecopParamsActivity);
            backScheduler.SchedulePeriodicalActivity("edo:EdoConnectionsSettingsUpdateWorkName",
                string.Empty,
                compActivity,
                connSetsUpdateDays,
                connSetsUpdateHour,
                connSetsUpdateMinute);
        }
    }
}
