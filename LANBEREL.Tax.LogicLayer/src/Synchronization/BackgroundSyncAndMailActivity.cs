/*
 * Runs one background exchange cycle: receive reporting sync, then the mail background activity,
 * then send reporting sync. The two reporting syncs run only when the "inf:AutoExchangeMail"
 * setting is true. The mail activity runs on every call, and each child activity is obtained from
 * the activity set.
 */
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.LogicLayer.Activities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    public class BackgroundSyncAndMailActivity : Activity
    {
        #region Члены

        protected ITaxActivitiesSet _activitiesSet;
        protected ITaxSettingsService _settings;

        /// <summary>
        /// Handed to the mail background activity each time it is created in InnerRun.
        /// </summary>
        protected CompositePresentationEvent<IConnection> _mailCompleteEvent;

        #endregion

        public BackgroundSyncAndMailActivity(ITaxActivitiesSet activitiesSet, ITaxSettingsService settings, CompositePresentationEvent<IConnection> mailCompleteEvent)
        {
            _activitiesSet = activitiesSet;
            _settings = settings;
            _mailCompleteEvent = mailCompleteEvent;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The setting is read once per run, so the receive and send steps both follow the same
            // value even if it changes mid-run.
            bool isAutoMailActive = _settings.GetSetting<bool>("inf:AutoExchangeMail");

            if (isAutoMailActive)
            {
                _activitiesSet.GetReportingReceiveSyncActivity().Run(progress);
            }

            _activitiesSet.GetMailBackgroundActivity(_mailCompleteEvent).Run(progress);

            if (isAutoMailActive)
            {
                _activitiesSet.GetReportingSendSyncActivity().Run(progress);
            }
        }
    }
}
