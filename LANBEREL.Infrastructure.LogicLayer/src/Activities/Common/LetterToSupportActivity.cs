/*
 * Sends a letter to technical support through a WCF proxy, built from the contact details and
 * files given to the constructor, and records the outcome in IsLetterSendSuccess. InnerRun first
 * checks the total attachment size. It then stops early in demo mode, and otherwise reads the
 * server host and port from application settings. Only when both are set does it open a proxy,
 * load every file into memory through CreateAttachmentsInfo and send. Any exception goes to the
 * progress object and leaves the flag false.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities.Common
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using LANBEREL.DictionaryRepository;
	using LANBEREL.Infrastructure.DAL.Services;
	using LANBEREL.Infrastructure.Interface.Utility;
	using LANBEREL.Repository;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference;
	using LANBEREL.Utility.Extensions;

	/// <summary>
	/// Представляет компонент, осуществляющий отправку письма в техническую поддержку СУДИС
	/// </summary>
	internal class LetterToSupportActivity : Activity, Interface.ILetterToSupportActivity
	{
		#region Потребности

		private readonly IApplicationSettingsService _settingsService;

		private readonly IWcfFactory _wcfFactory;

		/// <summary>
		/// Used only for IsDemoMode, which lets a run count as successful without reading settings
		/// or contacting the server.
		/// </summary>
		private readonly IVariableResources _variableResources;

		#endregion

		#region Поля.

		private string _contact;

		private string _phone;

		private string _text;

		private string _inn;

		private string _email;

		/// <summary>
		/// Имя сервера
		/// </summary>
		private string _sosServHost;

		/// <summary>
		/// Порт сервера
		/// </summary>
		private int _sosServPort;

		/// <summary>
		/// Файлы, которые необходимо отправить в тех. поддержку
		/// </summary>
		private IEnumerable<FileInfo> _attachmentsInfo;

		#endregion

		/// <summary>
		/// Values are stored exactly as given and nothing is checked here. A null attachment
		/// sequence fails only when InnerRun sums it, and that exception ends up in InnerRun's
		/// catch.
		/// </summary>
		public LetterToSupportActivity(
			IApplicationSettingsService settingsService, IWcfFactory wcfFactory, string inn, string contact,
			string phone, string text, string email, IEnumerable<FileInfo> attachmentsInfo, IVariableResources variableResources)
		{
			this._settingsService = settingsService;
			this._wcfFactory = wcfFactory;
			this._variableResources = variableResources;
			this._contact = contact;
			this._inn = inn;
			this._phone = phone;
			this._text = text;
			this._attachmentsInfo = attachmentsInfo;
			this._email = email;
		}

		/// <summary>
		/// Получает флаг, указывающий, на то, успешно ли завершилась отправка письма
		/// </summary>
		public bool IsLetterSendSuccess { get; set; }

		/// <summary>
		/// Выполнение действия по отправке почты в поддержку
		/// </summary>
		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				// The flag is reset at the start so that a rerun which fails or sends nothing does
				// not keep an earlier true.
				IsLetterSendSuccess = false;
				// FileInfo.Length is in bytes and is summed over all attachments, and an empty
				// sequence sums to 0 and passes. This check runs before the demo-mode check, so an
				// oversized set fails even in demo mode.
				if (_attachmentsInfo.Sum(x => x.Length) > 10487760)
				{
					IsLetterSendSuccess = false;
					progress.ReportError("Размер файлов вложений превышает 10 Мб");
					return;
				}

				if (_variableResources.IsDemoMode)
				{
					IsLetterSendSuccess = true;
					return;
				}
				// Settings are read again on every run, so a changed host or port takes effect
				// without recreating the activity.
				_sosServHost = this._settingsService.GetSetting<string>("inf:SosServerHost");
				_sosServPort = this._settingsService.GetSetting<int>("inf:SosServerPort");

				// An empty host or a zero port sends nothing and reports neither progress nor an
				// error, so IsLetterSendSuccess stays false.
				if (!_sosServHost.IsNullEmpty() && _sosServPort != 0)
				{
					using (var proxyHelper = this._wcfFactory.CreateTechnicalSupportServiceProxy(_sosServHost, _sosServPort))
					{
						var attachments = CreateAttachmentsInfo();
						proxyHelper.Proxy.SendLetterToSupport(
							this._inn, this._contact, this._phone, this._text, attachments.ToArray(), this._email);
					}

					// Reached only after the send call returned and the proxy was disposed without
					// an exception.
					progress.ReportProgress("Отправка письма успешно завершена");
					IsLetterSendSuccess = true;
				}
			}
			catch (Exception ex)
			{
				// Failures from reading settings, opening attachment files or the proxy call all
				// end here.
				progress.ReportError(ex);
				IsLetterSendSuccess = false;
			}
		}

		/// <summary>
		/// Создает список вложений
		/// </summary>
		/// <returns>Список вложений</returns>
		private List<LetterAttachmentInfo> CreateAttachmentsInfo()
		{
			// Each file is read in full at send time and only its Name goes with the bytes, so
			// directory paths are not sent. A file that is missing or locked throws, and InnerRun
			// catches it.
			var list = new List<LetterAttachmentInfo>();

			foreach (var info in this._attachmentsInfo)
			{
				var letterInfo = new LetterAttachmentInfo { Name = info.Name, Content = info.OpenRead().ReadAllBytes() };
				list.Add(letterInfo);
			}

			return list;
		}
	}
}
