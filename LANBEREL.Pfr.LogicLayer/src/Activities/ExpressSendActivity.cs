/*
 * Runs one send of a PFR document exchange through the extra mail channel. InnerRun first checks
 * the company's CEO certificate and archive flag and reloads the exchange with its transactions
 * and documents. It then runs the injected update and paid-package activities, sends a connection
 * statement first when needed, and signs, encrypts, saves and commits inside one unit-of-work
 * scope. Only after the commit does it write history and counters, run the send activity and then
 * the sync activity. A halted sub-activity halts this one, and exceptions are logged and reported
 * to the progress instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Includes;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using OperationStatus = LANBEREL.Repository.OperationStatus;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Разовый или повторный запуск отправки документа через дополнительный канал обмена (почтовый сервер).
    /// </summary>
    [LongRunningActivity]
    [LoggableActivity]
    public class ExpressSendActivity : Activity, IExpressSendActivity
    {
        #region поля

        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IPfrTransportService _transportService;
        protected ICryptoService _cryptoService;
        protected ITransactionMimeBuilderFactory _mimeBuilderFactory;
        protected IPfrReportingStatisticRepository _reportingStatistic;
        protected ICheckNeedUpdateCsp _checkNeedUpdateCsp;
        private readonly ICryptInfoFactory _cryptInfoFactory;
        private readonly ILoggerFacade _logger;
        private readonly IWcfFactory _wcfFactory;
        private readonly IPfrSettingsService _settings;
        private readonly IUserHistoryService _userHistoryService;


        /// <summary>
        /// Replaced by the reloaded instance in InnerRun; every later step, including history and
        /// counters after the scope, works on that reloaded object.
        /// </summary>
        protected IDocumentExchange _exchange;

        protected IConnection _connection;

        /// <summary>
        /// Синхронизация справочников
        /// </summary>
        protected IActivity _syncActivity;

		private readonly IActivity _updateConnectionsAndDepartmentsActivity;
		/// <summary>
		/// These factories build a fresh activity per exchange, so the same pair serves both the
		/// main exchange and the extra statement exchange.
		/// </summary>
		private readonly Func<IDocumentExchange, IActivity> _getSignAndCryptActivityFunc;
		private readonly Func<IDocumentExchange, IActivity> _getSendActivityFunc;
		private readonly IActivity _checkExistPaidPackagesActivity;
	    private ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        /// <summary>
        /// First carries the operation status of creating the statement, Second the new exchange or
        /// null when nothing new was created.
        /// </summary>
        private readonly Func<TORDALOR.Utility.Misc.Tuple<OperationStatus, IDocumentExchange>> _sendStatementFunc;

        #endregion

        public ExpressSendActivity(IDocumentExchange exchange, IConnection connection,
            IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrTransportService transportService,
            ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory,
            IPfrReportingStatisticRepository reportingStatistic,
            Func<Func<bool>, IActivity> getSyncActivity,
            IActivity updateConnectionsAndDepartmentsActivity,
            Func<IDocumentExchange, IActivity> getSignAndCryptActivityFunc,
            Func<IDocumentExchange, IActivity> getSendActivityFunc,
            IActivity checkExistPaidPackagesActivity,
            ICheckNeedUpdateCsp checkNeedUpdateCsp,
            ICryptInfoFactory cryptInfoFactory,
            ILoggerFacade logger,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
			IWcfFactory wcfFactory, 
			IPfrSettingsService settings,
            IUserHistoryService userHistoryService, 
            Func<TORDALOR.Utility.Misc.Tuple<OperationStatus, IDocumentExchange>> sendStatementFunc)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _transportService = transportService;
            _cryptoService = cryptoService;
            _mimeBuilderFactory = mimeBuilderFactory;
            _reportingStatistic = reportingStatistic;
            _cryptInfoFactory = cryptInfoFactory;
            _logger = logger;
		    _wcfFactory = wcfFactory;
		    _settings = settings;
			_userHistoryService = userHistoryService;

            _exchange = exchange;
            _connection = connection;
            // The sync activity gets a delegate that reads this activity's IsHalted each time, not
            // a value fixed at construction.
            _syncActivity = getSyncActivity(() => IsHalted);
            _updateConnectionsAndDepartmentsActivity = updateConnectionsAndDepartmentsActivity;
            _getSignAndCryptActivityFunc = getSignAndCryptActivityFunc;
            _getSendActivityFunc = getSendActivityFunc;
			_checkExistPaidPackagesActivity = checkExistPaidPackagesActivity;
            _checkNeedUpdateCsp = checkNeedUpdateCsp;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _sendStatementFunc = sendStatementFunc;
        }

		#region Implementation of IActivity<...>

		protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Resources.Pfr.Text.StartExchangeSend);
            // Reset first so the flag becomes true only at the commit; every early return and
            // every exception leaves it false.
            IsDocumentSendCorrect = false;
			try
			{
				using (var scope = _uowService.GetScope())
				{
					// A missing certificate throws into the outer catch, while the rerelease and
					// archive cases below report and return without calling Halt.
					if (_connection.Company.CeoCertificate == null)
						throw new Exception(Resources.Common.Text.CompanyCertNotFound);
					if (!_checkNeedRereleaseCertificate.CanSign(_connection.Company.CeoCertificate))
					{
						progress.ReportError(
							new Exception(
								"ПФР. Отправка документа отменена. Необходимо перевыпустить сертификат ключа проверки электронной подписи (СКПЭП, ЭП)."));
						_checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(
							new List<string>() { _connection.Company.TitleWithComment });

						return;
					}
					if (_connection.Company.IsArchive)
					{
						progress.ReportError(new Exception(Resources.Common.Text.ErrSendArchiveCompany));
						return;
					}

					// все зависимости устанавливаем, до вызова подписания (или при создании (если другие)), иначе будет ошибка при сохранении (lazy) 
					IDocumentExchangeIncludesSet set = _dalFacade.Includes.DocumentExchangeIncludesSet;
					var include = set.LoadTransactions.With(set.LoadDocuments);

					// The reloaded exchange carries transactions and documents, which signing,
					// saving and the First() calls below read.
					_exchange = _dalFacade.Repositories.ExchangeRepository.Reload(_exchange, include);

				    if (_connection.Company.InnString.StartsWith("77") || _connection.Company.InnString.StartsWith("50"))
				    {
				        IEnumerable<CryptoProvider> cryptoProviders = _cryptInfoFactory.GetInstalledProviders();
				        if (cryptoProviders.Any(t => t == CryptoProvider.CryptoPro))
				        {
				            if (!cryptoProviders.Any(t => t == CryptoProvider.ViPNet))
				            {
				                _checkNeedUpdateCsp.CheckNeedUpdateCspLissi();
				            }
				        }

				        Version cryptoProVersion = _cryptInfoFactory.GetCryptoProVersion();
				        if (cryptoProVersion.IsNotNull() && cryptoProVersion < new Version("4.0.0.0"))
				        {
				            _checkNeedUpdateCsp.CheckNeedUpdateCspCryptoPro();
				        }
				    }

					// Every sub-activity reports to the same progress; if one halts, this activity
					// halts and nothing is signed, saved or sent.
					_updateConnectionsAndDepartmentsActivity.Run(progress);
					if (_updateConnectionsAndDepartmentsActivity.IsHalted)
					{
						Halt();
						return;
					}

					_checkExistPaidPackagesActivity.Run(progress);
					if (_checkExistPaidPackagesActivity.IsHalted)
					{
						Halt();
						return;
					}

                    // переменный код
                    if (!SendAdditionalExchanges(progress))
                    {
                        // False means the extra statement exchange failed to sign or send and was
                        // deleted, so the main document stays unsent.
                        Halt();
                        return;
                    }
                    // конец переменного кода

					IActivity signAndCryptActivity = _getSignAndCryptActivityFunc(_exchange);
					signAndCryptActivity.Run(progress);
					if (signAndCryptActivity.IsHalted)
					{
						Halt();
						return;
					}

					// On a change by another session the error is reported and the scope ends
					// without Commit, so nothing of this run is saved.
					if (_dalFacade.Repositories.ExchangeRepository.SessionIsChanged(_exchange))
					{
						progress.ReportError(new Exception("Отправка документа невозможна. Документ был изменен другим пользователем."));
						return;
					}

					// используется для контроля состояния IReadonlyOnlineCounters.
					_exchange.SessionIdentifier = Guid.NewGuid().ToString();

					// Saving and committing come before the network send, so the signed exchange
					// and its new session identifier are stored even if sending later halts or
					// throws.
					_dalFacade.Repositories.ExchangeRepository.Save(_exchange);
					scope.Commit();
					IsDocumentSendCorrect = true;
					progress.ReportProgress(Resources.Pfr.Text.EndExchangeSend);
				}
			    // Runs after the scope is disposed; the file name is taken from the first
			    // transaction's main document.
			    _userHistoryService.WriteHistory(UserActionType.SendDoc, string.Format("Id={0},ExchangeID={1},FileName={2}", _exchange.Identifier, _exchange.ExchangeID, _exchange.Transactions.First().MainDocument.FileName));
				UpdateCountersOnSend(_exchange);
				IActivity sendAcivity = _getSendActivityFunc(_exchange);
				sendAcivity.Run(progress);
				if (sendAcivity.IsHalted)
				{
					Halt();
					return;
				}
				_syncActivity.Run(progress);
			}
			catch (Exception ex)
			{
				// Errors from any step, including the statement state query and statement
				// creation, end here and are logged and reported without Halt.
				_logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
				progress.ReportError(ex);
			}
        }

        /// <summary>
        /// True once the exchange was saved and committed; it does not reflect the later send or
        /// sync results.
        /// </summary>
        public bool IsDocumentSendCorrect { get; private set; }


        /// <summary>
        /// Шифрует и отправляет нужный документ по мэйлу
        /// </summary>
        /// <returns></returns>
        private bool CryptAndSendAdditionalExchange(IProgressReport progress, IDocumentExchange exchange)
        {
            // A separate read-write scope, so the extra exchange is saved or deleted and committed
            // independently of the caller's scope.
            using (var scope = _uowService.GetReadWriteScope())
            {
                IActivity signAndCryptActivity = _getSignAndCryptActivityFunc(exchange);
                signAndCryptActivity.Run(progress);
                if (signAndCryptActivity.IsHalted)
                {
                    // A halted step deletes the extra exchange and commits the deletion; false
                    // makes InnerRun stop the main send.
                    Halt();
                    _dalFacade.Repositories.ExchangeRepository.Delete(exchange);
                    scope.Commit();
                    return false;
                }
                IActivity sendAcivity = _getSendActivityFunc(exchange);
                sendAcivity.Run(progress);
                if (sendAcivity.IsHalted)
                {
                    Halt();
                    _dalFacade.Repositories.ExchangeRepository.Delete(exchange);
                    scope.Commit();
                    return false;
                }
                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                scope.Commit();
            }
            UpdateCountersOnSend(exchange);
            return true;
        }


        private void UpdateCountersOnSend(IDocumentExchange exchange)
        {
            // One document leaves the Dirty count; queries and requests go to
            // ProcessingOutInfoRequest, everything else to Processing.
            _reportingStatistic.DecrementCounter(_connection.Company, CounterType.Dirty);
            if (exchange.Type != ExchangeType.Query && !exchange.Type.IsRequest())
            {                
                _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Processing);
            }
            else
            {                
                _reportingStatistic.IncrementCounter(_connection.Company, CounterType.ProcessingOutInfoRequest);
            }
            _reportingStatistic.SetReportSended(_connection.Company,
                    exchange.Transactions.First().MainDocument.DocumentType.ToString());            
        }

        private bool SendAdditionalExchanges(IProgressReport progress)
        {
            //если документ отличный от ancsendstatementforpfr вернуть истину
            if (_exchange.Transactions.First().MainDocument.DocumentType != PFRDocumentType.ANCSendStatementForPFR)
            {
                // A main document of any other type needs no statement, so the main send
                // continues.
                return true;
            }
	        PfrStatementState stateTask;
	        // The state comes from the PFR authentication service for this connection's
	        // registration number; the proxy is disposed before the state is used.
	        using (var wcfHelper = _wcfFactory.CreatePFRAuthenticateInfoServiceProxy(_settings.PfrServerHost, _settings.PfrServerPort))
	        {
		        stateTask = wcfHelper.Proxy.GetPfrConnectStatementState(_connection.RegistrationNumber);
	        }

            switch (stateTask)
            {
                    //Не отправлено
                    case PfrStatementState.Rejected:
                    case PfrStatementState.None:
                        {
                            // A rejected or missing statement is sent anew; a failed status throws
                            // its error description, which InnerRun reports.
                            var sendStatementTask = _sendStatementFunc();
                            if (!sendStatementTask.First.IsSuccess)
                            {
                                throw new Exception(sendStatementTask.First.ErrorDescription);
                            }
                            //если здесь IDocumentExchange = null, то тупо ничего не сделали, так как документ был уже создан ранее
                            if (sendStatementTask.Second != null)
                            {
                                // Only a failed sign or send of the new exchange returns false; a
                                // null exchange counts as success.
                                if (!CryptAndSendAdditionalExchange(progress, sendStatementTask.Second))
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    //Отправлено
                    case PfrStatementState.Processing:
                    case PfrStatementState.Accepted:
                        {
                            return true;
                        }
                default:
                        {
                            // Any other state throws with the state in the message, ending the
                            // send through InnerRun's catch.
                            throw new Exception(string.Format("Неизвестный статус Заявления на подключение ЭДО: {0}", stateTask));
                        }
            }
        }
        #endregion

    }
}
