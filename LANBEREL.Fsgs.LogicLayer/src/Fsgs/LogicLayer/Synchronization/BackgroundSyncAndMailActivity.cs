using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Состав активности:
    /// 1.	Если включен автоматический обмен, получение отчётности с сервера синхронизации.
    /// 2.	Фоновая обработка почты.
    /// 3.	Если включен автоматический обмен, отправка отчётности на сервер синхронизации.
    /// </summary>
    public class BackgroundSyncAndMailActivity : Activity
    {
        protected IFsgsActivitiesSet _activitiesSet;
        protected IFsgsSettingsService _settings;
        public BackgroundSyncAndMailActivity(IFsgsActivitiesSet activitiesSet, IFsgsSettingsService settings)
        {
            _activitiesSet = activitiesSet;
            _settings = settings;
        }

        /// <summary>
        /// Receive runs before mail and send after it, so mail handling sees freshly received
        /// reports and any result it produces can go out in the same pass.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // Read once, so both sync steps agree even if the setting changes while the mail step
            // runs.
            var autoExchangeMail = _settings.GetSetting<bool>("inf:AutoExchangeMail");
            if (autoExchangeMail)
                _activitiesSet.GetReportingReceiveSyncActivity().Run(progress);
            _activitiesSet.GetMailBackgroundActivity().Run(progress);

            if (autoExchangeMail)
                _activitiesSet.GetReportingSendSyncActivity().Run(progress);
        }
    }
}
