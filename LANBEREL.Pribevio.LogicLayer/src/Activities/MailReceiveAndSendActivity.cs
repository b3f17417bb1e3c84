/*
 * Runs the mail exchange for each connection allowed to exchange mail. It receives new mail,
 * publishes the count of messages still waiting, processes the received mail, and then sends each
 * of that connection's documents that is ready to send. Connections are loaded in a short scope of
 * their own, and each stage runs in its own try, so a failure on one connection or one document is
 * reported and the loop goes on. Message processing starts only when at least one message was
 * received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.Activities;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Акивность отправки и получения сообщений в МЭО ФСС
	/// </summary>
	public sealed class MailReceiveAndSendActivity : ForCompanyActivity
	{
		#region Приватные переменные

		private readonly ILoggerFacade _logger;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioSettingsService _settingsServce;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExchangeStatusService _statusService;
		private readonly IMailClientSet _mailClientSet;
		private readonly IRegisterSessionService _registerSessionService;
		private readonly IMessageProcessingService _processingService;
        /// <summary>
        /// Passed unchanged into every receive and send activity built here.
        /// </summary>
        private readonly IActivity _serverCerticateUpdateActivity;
        /// <summary>
        /// Set once in the constructor. When true, connections of companies without automatic
        /// exchange and disabled connections are skipped.
        /// </summary>
        private bool _isBackground;
		private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IUserHistoryService _userHistoryService;

        #endregion

        #region Конструкторы

        public MailReceiveAndSendActivity(
			ILoggerFacade logger,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			IPribevioSettingsService settingsServce,
			IEventAggregator eventAggregator,
			IExchangeStatusService statusService,
			IMailClientSet mailClientSet,
			IRegisterSessionService registerSessionService,
			IMessageProcessingService processingService,
			bool isBackground,
            IActivity certicateUpdateActivity,
			IPribevioReportingStatisticRepository reportingStatistic,
            IUserHistoryService userHistoryService)
		{
			_logger = logger;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_settingsServce = settingsServce;
			_eventAggregator = eventAggregator;
			_statusService = statusService;
			_mailClientSet = mailClientSet;
			_registerSessionService = registerSessionService;
			_processingService = processingService;
			_isBackground = isBackground;
		    _serverCerticateUpdateActivity = certicateUpdateActivity;
			_reportingStatistic = reportingStatistic;
		    _userHistoryService = userHistoryService;
		}

		#endregion

		#region Переопределение InnerRun

		protected override void InnerRun(IProgressReport progress)
		{
			_logger.Log("ФСС: Обмен почтой.", Category.Info, Priority.High);
			
			IEnumerable<IConnection> connectionQuery;
			// The list is materialized before the scope closes, so the loop below works on a fixed
			// snapshot and opens its own scopes for each stage.
			using (this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScope))
			{
				var connectionQueryParam = _company == null ? 
						new PribevioConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false} : 
						new PribevioConnectionQueryParam { CompanyIdentifier = this._company.Identifier};
				connectionQueryParam.CanExchangeMail = true;
				connectionQuery = this._dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).ToList();
			}

			foreach (var connection in connectionQuery)
			{
				if (_isBackground && 
					(!connection.Company.CanAutoExchangeMail || connection.IsDisabled))
				{
					continue;
				}

				progress.ReportProgress($"Регистрационный номер: {connection.RegNumber}");
				
				var receivedMessagesCount = 0;
				var ntfEventArgs = new NewMailCountChangedArg(ModuleType.Pribevio);
				
				try
				{
					// Receiving runs in its own transaction, which is committed only if Run and
					// the notification setup both succeed. An exception skips Commit and is
					// reported below.
					using (var scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScope))
					{
						var mailReceiveActivity = new MailReceiveActivity(
							connection,
							_statusService,
							_mailClientSet,
							_settingsServce,
							_dalFacade,
							_registerSessionService,
                            _logger,
							_eventAggregator,
							this._serverCerticateUpdateActivity,
							_reportingStatistic);

						mailReceiveActivity.Run(progress);

						// Read right after Run, so the count stays 0 when receiving throws, and
						// that also skips the processing stage below.
						receivedMessagesCount = mailReceiveActivity.ReceivedMessagesCount;
						
						// The notification carries, under a message naming the company, the count
						// of messages that were not received.
						ntfEventArgs.AddInfo(connection.Company,
							string.Format(LANBEREL.Resources.Pribevio.Text.MsgPRIBEVIO_HasNewMessages, connection.Company.TitleWithComment), 
							mailReceiveActivity.NotReceivedMessagesCount);

						scope.Commit();
					}
				}
				catch (Exception exc)
				{
					progress.ReportError(exc);
				}

				// Published even after a failed receive, in which case it holds no info for this
				// connection.
				_eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(ntfEventArgs);

				if (receivedMessagesCount > 0)
				{
					try
					{
						// Processing runs outside the receive scope, after that scope has
						// committed.
						new MailProcessActivity(connection, _processingService, this._dalFacade, this._uowService, this._userHistoryService).Run(progress);
					}
					catch (Exception exc)
					{
						progress.ReportError(exc);
					}
				}

			    IEnumerable<IDocumentExchange> exchangeQuery;
			    // Ready-to-send documents are queried in a fresh scope, after receiving and
			    // processing, and only for this connection.
			    using (this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScope))
			    {
			        var exchangeQueryParam = new PribevioExchangeQueryParam
			        {
			            RelatedConnections = new List<string> { connection.Identifier.ToString() },
			            GetReadyToSend = true
			        };
			        exchangeQuery = this._dalFacade.Repositories.ExchangeRepository.Query(exchangeQueryParam).ToList();
			    }

			    if (exchangeQuery.Any())
				{
					// Each document is sent by its own activity, so one failed send does not stop
					// the rest.
					foreach (var document in exchangeQuery)
					{
						try
						{
							var activity = new MailSendActivity(
								document, 
								_dalFacade, 
								_statusService, 
								_mailClientSet, 
								_settingsServce, 
								_registerSessionService,
								_logger,
								this._serverCerticateUpdateActivity,
                                _uowService);

							activity.Run(progress);
						}
						catch (Exception exc)
						{
							progress.ReportError(exc);
						}
					}
				}
				else
				{
					// When nothing is ready to send, the shared count message is reported with
					// zero.
					progress.ReportProgress(string.Format(LANBEREL.Resources.Infrastructure.Text.CountMailToSend, 0));
				}
			}
		}

		#endregion

	}
}
