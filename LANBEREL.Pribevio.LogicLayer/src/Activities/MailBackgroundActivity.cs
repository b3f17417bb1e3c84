using Microsoft.Practices.Prism.Logging;

using LANBEREL.Pribevio.LogicLayer.Services;

using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Background mail job driven by two settings: nothing happens unless auto-check is on, and
	/// then full exchange replaces a plain check when auto-exchange is also on.
	/// </summary>
	public class MailBackgroundActivity : Activity
	{
		/// <summary>
		/// Логгер
		/// </summary>
		private readonly ILoggerFacade _logger;

		/// <summary>
		/// Сервис работы с настройками
		/// </summary>
		private readonly IPribevioSettingsService _settingsService;

		/// <summary>
		/// Активность обмена почтой
		/// </summary>
		private readonly IActivity _mailReceiveAndSendActivity;
		/// <summary>
		/// Активность проверки новой почты
		/// </summary>
		private readonly IActivity _checkMailActivity;

		/// <summary>
		/// Создает новый экземпляр <see cref="MailBackgroundActivity"/>
		/// </summary>
		/// <param name="logger">Логгер</param>
		/// <param name="settingsService">Сервис работы с настройками</param>
		/// <param name="mailReceiveAndSendActivity">Активность обмена почтой</param>
		/// <param name="checkMailActivity">Активность проверки новой почты</param>
		public MailBackgroundActivity(
			ILoggerFacade logger,
			IPribevioSettingsService settingsService,
			IActivity mailReceiveAndSendActivity,
			IActivity checkMailActivity
			)
		{
			_logger = logger;
			_settingsService = settingsService;
			_mailReceiveAndSendActivity = mailReceiveAndSendActivity;
			_checkMailActivity = checkMailActivity;
		}

		#region Overrides of Activity

		/// <summary>
		/// Выполнение внутренней логики активности
		/// </summary>
		/// <param name="progress">Адаптер прогресса</param>
		protected override void InnerRun(IProgressReport progress)
		{
			bool autoCheckMail = _settingsService.GetSetting<bool>("inf:AutoCheckMail");
			bool autoReceiveSendMail = _settingsService.GetSetting<bool>("inf:AutoExchangeMail");

			// With auto-check off, the auto-exchange setting is ignored entirely.
			if (autoCheckMail)
			{
				_logger.Log(string.Format("{0} : {1}", "ФСС", "Фоновый обмен почтой."), Category.Info, Priority.High);
				if (autoReceiveSendMail)
				{
					_mailReceiveAndSendActivity.Run(progress);
				}
				else
				{
					_checkMailActivity.Run(progress);
				}
			}
		}

		#endregion
	}
}
