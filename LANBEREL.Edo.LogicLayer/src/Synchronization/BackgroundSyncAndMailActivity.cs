/*
 * Runs one background exchange pass by chaining activities from the activities set on a shared
 * progress report. When the AutoExchangeMail setting is on, contractor sync and incoming reporting
 * run before the mail activity and outgoing reporting runs after it; when it is off, only the mail
 * activity runs.
 */
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class BackgroundSyncAndMailActivity : Activity
    {
        protected IEdoActivitiesSet _activitiesSet;
        protected IEdoSettingsService _settings;
        
        public BackgroundSyncAndMailActivity(IEdoActivitiesSet activitiesSet, IEdoSettingsService settings)
        {
            _activitiesSet = activitiesSet;
            _settings = settings;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The setting is read once, so both checks below see the same value even if it changes
            // during the run.
            bool autoExch = _settings.GetSetting<bool>("inf:AutoExchangeMail");
            if (autoExch)
            {
                _activitiesSet.GetSyncContractorsActivity(null).Run(progress);
                _activitiesSet.GetReportingReceiveSyncActivity().Run(progress);
            }

            _activitiesSet.GetBackgroundMailActivity().Run(progress);

            if (autoExch)
                _activitiesSet.GetReportingSendSyncActivity().Run(progress);
        }
    }
}
