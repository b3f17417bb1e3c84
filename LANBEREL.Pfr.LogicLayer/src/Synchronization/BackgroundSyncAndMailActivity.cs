/*
 * Runs one background pass over reporting sync and mail. When the inf:AutoExchangeMail setting is
 * true, it receives reporting sync first, then runs the mail background activity, then sends
 * reporting sync. When the setting is false, only the mail activity runs. All three activities
 * come from the injected activity set and share the caller's progress report.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Вид активности, выполняющей синхронизацию и рассылку сообщений (пошедших с последней загрузки)
    /// Необходимые зависимости:
    /// - Набор активностей
    /// - Сервис настроек
    /// </summary>
    public class BackgroundSyncAndMailActivity : Activity
    {
        protected IPfrActivitiesSet _activitiesSet;
        protected IPfrSettingsService _settings;

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="activitiesSet">Набор активностей</param>
        /// <param name="settings">Сервис настроек</param>
        public BackgroundSyncAndMailActivity(IPfrActivitiesSet activitiesSet, IPfrSettingsService settings)
        {
            _activitiesSet = activitiesSet;
            _settings = settings;
        }
        #endregion

        protected override void InnerRun(IProgressReport progress)
        {
            // The setting is read once per run, so the receive step and the send step always agree
            // even if the setting changes mid-run.
            bool IsAutoExchangeMail = _settings.GetSetting<bool>("inf:AutoExchangeMail");
            
            if(IsAutoExchangeMail)
            {
                _activitiesSet.GetReportingReceiveSyncActivity().Run(progress);
            }

            // Runs whatever the setting is.
            _activitiesSet.GetMailBackgroundActivity().Run(progress);

            if(IsAutoExchangeMail)
            {
                _activitiesSet.GetReportingSendSyncActivity().Run(progress);
            }
            
        }


    }
}
