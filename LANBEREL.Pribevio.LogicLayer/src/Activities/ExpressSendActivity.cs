using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;

using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Активность оправки документа (подпись+шифрование+MIME-кодирование),
	/// переназначена в ExpressSendActivity, полностью переход активности
	/// отправки документа пока не удалось осуществить.
	/// </summary>
	public class ExpressSendActivity : Activity, IDocumentSendActivity
	{
		#region Поля

		/// <summary>
		/// Отправляемый документ.
		/// </summary>
		protected IDocument _document;

		/// <summary>
		/// Фасад DAL уровня.
		/// </summary>
		protected IPribevioDalFacade _dalFacade;

		/// <summary>
		/// Сервис работы с хранилищем.
		/// </summary>
		protected IPribevioUoWService _uowService;

		/// <summary>
		/// Фабрика обменов документа.
		/// </summary>
		protected IDocumentExchangesFactory _exchangeFactory;

		/// <summary>
		/// Сервис для подписи и шифрования обмена.
		/// </summary>
		protected ICryptAndSignService _cryptSignService;

		/// <summary>
		/// Сервис для создания Mime объектов обменов документа.
		/// </summary>
		protected IExchangeMimeService _mimeService;

		/// <summary>
		/// Сервис отсылки документов.
		/// </summary>
		protected IExchangeStatusService _statusService;

		/// <summary>
		/// Сервис отсылки писем.
		/// </summary>
		protected IMailClientSet _mailClients;

		/// <summary>
		/// Сервис настроек.
		/// </summary>
		protected IPribevioSettingsService _settings;

		/// <summary>
		/// Сервис отметки в реестре отправленых документов.
		/// </summary>
		protected IRegisterSessionService _registerSessionService;

		/// <summary>
		/// Репозиторий статистики отчетов.
		/// </summary>
		protected IPribevioReportingStatisticRepository _reportingStatistic;

		/// <summary>
		/// Активность синхронизации справочников.
		/// </summary>
		protected IActivity _syncActivity;

		/// <summary>
		/// Активность обновления параметров сервера.
		/// </summary>
		protected IActivity _serverParametersUpdateActivity;//Объект activity обновления серверных параметров

		/// <summary>
		/// Логгер.
		/// </summary>
		protected ILoggerFacade _logger;

		/// <summary>
		/// Фабрика корректоров документов.
		/// </summary>
		protected ICorrectorFactory _correctorFactory;

		#endregion

		#region Внедренные в конструкторы поля

		/// <summary>
		/// Проверка необходимости перевыпуска сертификата.
		/// </summary>
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;

		/// <summary>
		/// Активность проверки хотя бы 1 оплаченного пакета.
		/// </summary>
		private readonly IActivity _checkExistPaidPackagesActivity;//активность проверки хотя бы 1 оплаченного пакета

		/// <summary>
		/// Пользовательский сервис для ведения истории.
		/// </summary>
		private readonly IUserHistoryService _userHistoryService;

		/// <summary>
		/// Фабрика клиентов обновления.
		/// </summary>
		private readonly IUpdateClientFactory _updatePribevioClientFactory;

		/// <summary>
		/// Активность привязки документа к работникам.
		/// </summary>
		private readonly IActivity _bindDocumentToWorkersActivity;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Инициализация экземпляра <see cref="ExpressSendActivity"/>, связанной с конкретным экземпляром
		/// <paramref name="document"/> и работающей с указанными фасадом доступа к DAL и
		/// сервисом работы с хранилищем.
		/// </summary>
		/// <param name="document">Документ.</param>
		/// <param name="dalFacade">DAL.</param>
		/// <param name="uowService">UOW.</param>
		/// <param name="exchangeFactory">Фабрика обменов.</param>
		/// <param name="cryptSignService">Сервис реализующий подпись и шифрование.</param>
		/// <param name="mimeService">Сервис создания Mime объекта.</param>
		/// <param name="statusService">Сервис of status update transaction.</param>
		/// <param name="mailClients">Сервисы провайдеров почты.</param>
		/// <param name="settings">Сервис настроек.</param>
		/// <param name="registerSessionService">Сервис отметки в реестре.</param>
		/// <param name="logger">Логгер.</param>
		/// <param name="reportingStatistic">Репозиторий статистики отчетов.</param>
		/// <param name="getSyncActivity">Функция для получения активности синхронизации справочников.</param>
		/// <param name="serverParametersUpdateActivity">Активность получения серверных параметров.</param>
		/// <param name="correctorFactory">Фабрика корректоров документов.</param>
		/// <param name="checkExistPaidPackagesActivity">Активность проверки хотя бы 1 оплаченного пакета.</param>
        /// <param name="checkNeedRereleaseCertificate">Проверяет необходимость перевыпуска сертификата.</param>
		/// <param name="userHistoryService">Сервис для ведения истории.</param>
		/// <param name="updatePribevioClientFactory">Фабрика клиентов обновления.</param>
		/// <param name="bindDocumentToWorkersActivity">Активность привязки документа к работникам.</param>
		public ExpressSendActivity(
			IDocument document,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			IDocumentExchangesFactory exchangeFactory,
			ICryptAndSignService cryptSignService,
			IExchangeMimeService mimeService,
			IExchangeStatusService statusService,
			IMailClientSet mailClients,
			IPribevioSettingsService settings,
			IRegisterSessionService registerSessionService,
			ILoggerFacade logger,
			IPribevioReportingStatisticRepository reportingStatistic,
			Func<Func<bool>, IActivity> getSyncActivity,
			IActivity serverParametersUpdateActivity,
			ICorrectorFactory correctorFactory,
			IActivity checkExistPaidPackagesActivity,
			ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
			IUserHistoryService userHistoryService,
			IUpdateClientFactory updatePribevioClientFactory,
			IActivity bindDocumentToWorkersActivity)
		{
			_document = document;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_exchangeFactory = exchangeFactory;
			_cryptSignService = cryptSignService;
			_mimeService = mimeService;
			_mailClients = mailClients;
			_settings = settings;
			_statusService = statusService;
			_registerSessionService = registerSessionService;
			_logger = logger;
			_reportingStatistic = reportingStatistic;
			// The sync activity receives a delegate rather than a value, so it can read this
			// activity's halted state at the moment it checks, not at construction.
			_syncActivity = getSyncActivity(() => IsHalted);
			_serverParametersUpdateActivity = serverParametersUpdateActivity;
			_correctorFactory = correctorFactory;
			_checkExistPaidPackagesActivity = checkExistPaidPackagesActivity;
		    _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
			_userHistoryService = userHistoryService;
			_updatePribevioClientFactory = updatePribevioClientFactory;
			_bindDocumentToWorkersActivity = bindDocumentToWorkersActivity;
		}
		#endregion

		#region Методы

		/// <summary>
		/// Выполнение логики отправки документа.
		/// </summary>
		/// <param name="progress">The progress.</param>
		protected override void InnerRun(IProgressReport progress)
		{
			IDocumentExchange exchange = null;
			try
			{
				using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.BeginTransaction))
				{
					// если нет ни одного оплаченного пакета, то отменяем весь процесс отправки
					_checkExistPaidPackagesActivity.Run(progress);
					// With no paid package the whole send is halted before anything is signed or
					// saved.
					if (_checkExistPaidPackagesActivity.IsHalted)
					{
						Halt();
						return;
					}

					// The server e-mail setting is fetched only when empty; the same update
					// activity is later handed to the mail sender.
					if (string.IsNullOrEmpty(_settings.GetSetting<string>("pribevio:PribevioServerEMail")))
					{
						_serverParametersUpdateActivity.Run(progress);
					}

					// формируем -> перезагружаем документ, чтобы мы работали с полноценной объектной моделью
					IInclude<IDocument> documentInclude =
						_dalFacade.Includes.DocumentIncludesSet.LoadSignatures.With(
							_dalFacade.Includes.DocumentIncludesSet.LoadContent);
					// The reload brings in signatures and content; the stream is rewound because
					// an earlier read may have left its position at the end.
					_document = _dalFacade.Repositories.DocumentRepository.Reload(_document, documentInclude);
					_document.Content.Position = 0;//Намотка после чтения

					// Делаем корректировку документа
                    if (_document.Type == DocumentType.Correction)
                    {
                        IDocumentCorrector docCorrector = _correctorFactory.GetCorrector(_document.Type, _document.Version);
						if (docCorrector != null)
						{
							progress.ReportProgress(Text.CorrectionReceivedDocument.SetParams(_document.FileName));
							docCorrector.Correct(_document);

							// The corrector changed stored data, so the document is reloaded to
							// work on the corrected version.
							_document = _dalFacade.Repositories.DocumentRepository.Reload(_document);
						}

						// Binding to workers runs for correction documents even when no corrector
						// exists for their version.
						_bindDocumentToWorkersActivity.Run(progress);
						if (_bindDocumentToWorkersActivity.IsHalted)
						{
							Halt();
							return;
						}
					}

					exchange = _exchangeFactory.CreateForDocument(_document);

				    // A certificate that cannot sign stops the send with an error but without
				    // halting, so callers relying on IsHalted see success while
				    // IsDocumentSendCorrect stays false.
				    if (!_checkNeedRereleaseCertificate.CanSign(exchange.Connection.Company.CeoCertificate))
				    {
				        _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(
				            new List<string>() {exchange.Connection.Company.TitleWithComment});

				        progress.ReportError(new Exception(
				            "ФСС. Отправка документа отменена. Необходимо перевыпустить сертификат ключа проверки электронной подписи (СКПЭП, ЭП)."));
				        return;
				    }

				    //Проверка состояния компании, если в архиве, то выходим
					if (exchange.Connection.Company.IsArchive)
					{
						progress.ReportError(new Exception(LANBEREL.Resources.Common.Text.ErrSendArchiveCompany));
						return;
					}

					var updateClient = _updatePribevioClientFactory.GetUpdateClient(UpdateMode.Update, progress);
					updateClient.UpdatePribevioCert();

					// подписание и шифрование документа
					if (!_cryptSignService.SignAndCrypt(exchange, progress))
					{
						return;
					}

					// Создаем Mime поставив его в качестве контента
					_mimeService.BuildMime(exchange);

					///проверяем была ли смена сессии, что свидетельствует об устаревших данных
					if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(_document))
					{
						progress.ReportError(new Exception("Отправление документа невозможно. Документ был изменен другим пользователем."));
						return;
					}
					_dalFacade.Repositories.ExchangeRepository.Save(exchange);
					scope.Commit();
				}

				// Statistics move the report from Dirty to Processing only after the exchange is
				// committed; the mail delivery below can still fail afterwards.
				_reportingStatistic.SetReportSended(exchange.Connection.Company, exchange.Transactions.First().MainDocument
				                                                                                         .Type.ToString());
				_reportingStatistic.DecrementCounter(exchange.Connection.Company, CounterType.Dirty);
				_reportingStatistic.IncrementCounter(exchange.Connection.Company, CounterType.Processing);

				_userHistoryService.WriteHistory(UserActionType.SendDoc, "Id={0},ExchangeID={1},FileName={2}".SetParams(_document.Identifier,
					exchange.ExchangeID, _document.FileName));

				MailSendActivity mailSendActivity =
					new MailSendActivity(
						exchange,
						_dalFacade,
						_statusService,
						_mailClients,
						_settings,
						_registerSessionService,
						_logger,
						_serverParametersUpdateActivity,
						_uowService);

				mailSendActivity.Run(progress);
				// A failed mail send returns without halting and without setting
				// IsDocumentSendCorrect, so the saved exchange stays in the database unsent.
				if (mailSendActivity.IsHalted)
				{
					return;
				}

				IsDocumentSendCorrect = true;

				//Проверяем пришло ли письмо
				_syncActivity.Run(progress);
			}
			catch (Exception ex)
			{
				IsDocumentSendCorrect = false;
				progress.ReportError(ex);
				_logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
				Halt();
			}
		}

		#endregion
		/// <summary>
		/// Статус отправки документа.
		/// </summary>
		public bool IsDocumentSendCorrect { get; private set; }
	}
}
