/*
 * Runs one background exchange pass. When the inf:AutoExchangeMail setting is true, the mail
 * background activity runs between a receive sync before it and a send sync after it. Otherwise
 * only the mail activity runs. All three share the same progress object.
 */
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
	public class BackgroundSyncAndMailActivity : Activity
	{
		#region Fields

		protected IPribevioActivitiesSet _activitiesSet;
		protected IPribevioSettingsService _settings;

		#endregion

		#region Constructor

		public BackgroundSyncAndMailActivity(IPribevioActivitiesSet activitiesSet, IPribevioSettingsService settings)
		{
			_activitiesSet = activitiesSet;
			_settings = settings;
		}

		#endregion

		#region Inner Run

		protected override void InnerRun(IProgressReport progress)
		{
			// Read once, so the receive and send steps always agree on whether they run.
			bool needSync = _settings.GetSetting<bool>("inf:AutoExchangeMail");

			if (needSync)
				_activitiesSet.GetReportingReceiveSyncActivity().Run(progress);

			_activitiesSet.GetMailBackgroundActivity().Run(progress);
			if (needSync)
				_activitiesSet.GetReportingSendSyncActivity().Run(progress);
		}

		#endregion
	}
}
