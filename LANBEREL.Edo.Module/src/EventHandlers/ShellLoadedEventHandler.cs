/*
 * When the shell finishes loading, this schedules the module's background sync-and-mail activity
 * to run periodically under MailBackgroundWorkName.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Edo.Module.Constants;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Unity;

namespace LANBEREL.Edo.Module.EventHandlers
{
    public class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
    {
        private IEdoSettingsService _settingsService;
        private IBackgroundScheduler _backScheduler;
        private IEdoActivitiesSet _activitiesSet;

        public ShellLoadedEventHandler(IEdoSettingsService settingsService, 
			IBackgroundScheduler backScheduler, 
			IEdoActivitiesSet activitiesSet)
        {
	        _settingsService = settingsService;
	        _backScheduler = backScheduler;
	        _activitiesSet = activitiesSet;
        }

        public void Handle(ShellLoadedEvent parameter)
        {
            //Регламентная задача загрузки почты
			var mailInterval = _settingsService.GetSetting<int>("inf:AutoCheckMailInterval");
            // The activity is obtained once, when the shell loads, and then handed to the
            // scheduler.
            var backgroundSyncAndMailActivity = _activitiesSet.GetBackgroundSyncAndMailActivity();
            // The inf:AutoCheckMailInterval value is passed for both timing parameters of
            // SchedulePeriodicalActivity, and the second argument is an empty string.
            _backScheduler.SchedulePeriodicalActivity(ModuleConstants.MailBackgroundWorkName, string.Empty, backgroundSyncAndMailActivity, mailInterval, mailInterval);
        }
    }
}
