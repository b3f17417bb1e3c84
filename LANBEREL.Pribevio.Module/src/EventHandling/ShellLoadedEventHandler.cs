/*
 * Starts the periodic background sync-and-mail work once the shell has loaded. Handle reads the
 * interval setting as an int and gets the background activity from the activities set. It
 * schedules that activity with the background scheduler under the module's mail work name.
 */
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события ShellLoadedEvent
    /// </summary>
    public class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
    {
        private readonly IPribevioSettingsService _settingsService;
        
        private readonly IBackgroundScheduler _backScheduler;
        
        private readonly IPribevioActivitiesSet _activitiesSet;

        public ShellLoadedEventHandler(IPribevioSettingsService settingsService,
            IBackgroundScheduler backScheduler, IPribevioActivitiesSet activitiesSet)
        {
            _settingsService = settingsService;
            _backScheduler = backScheduler;
            _activitiesSet = activitiesSet;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(ShellLoadedEvent parameter)
        {
            var interval = _settingsService.GetSetting<int>("inf:AutoCheckMailInterval");

            var backgroundActivity = _activitiesSet.GetBackgroundSyncAndMailActivity();

            // The second argument is string.Empty, and the same interval value is passed for both
            // timing arguments.
            _backScheduler.SchedulePeriodicalActivity(ModuleConstants.MailBackgroundWorkName, 
                string.Empty, backgroundActivity, interval, interval);
        }
    }
}
