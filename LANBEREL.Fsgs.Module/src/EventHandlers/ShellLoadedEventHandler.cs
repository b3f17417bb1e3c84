/*
 * Starts the periodic background sync and mail job once the shell has loaded. The job's interval
 * comes from the "inf:AutoCheckMailInterval" setting.
 */
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
    {
        private IFsgsSettingsService _settingsService;
        private IBackgroundScheduler _backScheduler;
        private IFsgsActivitiesSet _activitiesSet;

        public ShellLoadedEventHandler(IFsgsSettingsService settingsService, IBackgroundScheduler backScheduler, IFsgsActivitiesSet activitiesSet)
        {
            _settingsService = settingsService;
            _backScheduler = backScheduler;
            _activitiesSet = activitiesSet;
        }

        public void Handle(ShellLoadedEvent parameter)
        {
            var period = _settingsService.GetSetting<int>("inf:AutoCheckMailInterval");
            // The same setting value is passed for both of the last two arguments, and the job is
            // scheduled under ModuleConstants.MailBackgroundWorkName with an empty string as its
            // second argument.
            _backScheduler.SchedulePeriodicalActivity(ModuleConstants.MailBackgroundWorkName, string.Empty, _activitiesSet.GetBackgroundSyncAndMailActivity(), period, period);
        }
    }
}
