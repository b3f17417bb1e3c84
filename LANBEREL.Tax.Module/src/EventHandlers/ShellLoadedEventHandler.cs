/*
 * Starts the module's background work once the shell has loaded. Shared work is scheduled first in
 * every mode: a periodic mail and synchronisation activity whose interval comes from the
 * auto-check-mail setting. Demo mode then adds nothing. Normal mode adds a one-off reporting-data
 * collection when the stored reporting configuration version is older than the service's current
 * one. Each scheduling call returns a scheduler, which is passed along and stored back in the
 * field.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Prism;


namespace LANBEREL.Tax.Module.EventHandlers
{  
    public class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
    {
        private ITaxSettingsService _settingsService;
        private IVariableResources _variableResources;
        private IBackgroundScheduler _backScheduler;
        private IReportingDataManageService _reportingDataService;
        private ITaxActivitiesSet _activitiesSet;
        private IEventAggregator _eventAggregator;

        public ShellLoadedEventHandler(ITaxSettingsService settingsService,
            IVariableResources variableResources,
            IBackgroundScheduler backScheduler,
            IReportingDataManageService reportingDataService,
            ITaxActivitiesSet activitiesSet,
            IEventAggregator eventAggregator)
        {
            _settingsService = settingsService;
            _variableResources = variableResources;
            _backScheduler = backScheduler;
            _reportingDataService = reportingDataService;
            _activitiesSet = activitiesSet;
            _eventAggregator = eventAggregator;
        }

        public void Handle(ShellLoadedEvent parameter)
        {
            _backScheduler = RunCommonBackgroundWork(_backScheduler);
            if (_variableResources.IsDemoMode)
            {
                _backScheduler = RunDemoBackgroundWork(_backScheduler);
            }
            else
            {
                _backScheduler = RunNormalBackgroundWork(_backScheduler);
            }
        }

        /// <summary>
        /// Compares versions with System.Version: a stored "1.2" against a service version 1.3
        /// schedules the collection, while an equal or newer stored version skips it. A missing or
        /// malformed setting makes the Version constructor throw.
        /// </summary>
        private IBackgroundScheduler RunNormalBackgroundWork(IBackgroundScheduler backScheduler)
        {
            System.Version version = new System.Version(_settingsService.GetSetting<string>("tax:ReportingDataManageConfigVersion"));
            if (version < _reportingDataService.Config.Version)
            {
                IActivity collectReportingDataActivity = _activitiesSet.GetCollectReportingDataActivity();
                backScheduler = backScheduler.ScheduleActivity(ModuleConstants.CollectReportingDataWorkName, string.Empty, collectReportingDataActivity, startBeforeSeconds: 0);
            }
            
            return backScheduler;
        }

        /// <summary>
        /// Demo mode schedules nothing beyond the common work and returns the scheduler unchanged.
        /// </summary>
        private IBackgroundScheduler RunDemoBackgroundWork(IBackgroundScheduler backScheduler)
        {
            return backScheduler;
        }

        private IBackgroundScheduler RunCommonBackgroundWork(IBackgroundScheduler backScheduler)
        {
            // The same setting value, in minutes, is passed as both numeric arguments of the
            // periodic schedule.
            int periodInMinutes = _settingsService.GetSetting<int>("inf:AutoCheckMailInterval");
            BackgroundMailCompleteEvent backgroundMailCompleteEvent = _eventAggregator.GetEvent<BackgroundMailCompleteEvent>();
            IActivity syncronizerActivity = _activitiesSet.GetBackgroundSyncAndMailActivity(backgroundMailCompleteEvent);
            return backScheduler.SchedulePeriodicalActivity(ModuleConstants.MailBackgroundWorkName, string.Empty, syncronizerActivity, periodInMinutes, periodInMinutes);
        }


    }
}
