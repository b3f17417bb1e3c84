/*
 * Runs the shared send pipeline for one document exchange. Three prerequisite activities run
 * first, then certificate and archive checks; any failure stops the run before anything is saved.
 * Next, inside one unit-of-work scope, the subclass's CreateExchange supplies the exchange, which
 * is packed, built into MIME, checked for a concurrent edit, saved and committed. Reporting
 * counters are updated after the commit. User history is then written, the exchange is mailed
 * through a SendMailActivity, and the sync activity runs. IsDocumentSendCorrect becomes true only
 * once the mail step finishes without halting, and any exception halts the activity, reports the
 * error and logs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public abstract class AbstractExpressSendActivity : Activity, IDocumentSendActivity
    {
        protected readonly IFsgsSettingsService _settingsService;
        protected readonly IMailExchangeLockRepository _mailLockService;
        readonly IRegisterSessionService _registerSessionService;
        readonly ILoggerFacade _logger;
        protected readonly IFsgsReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Built in the constructor from a factory that receives a callback reading this activity's
        /// IsHalted.
        /// </summary>
        protected IActivity _syncActivity;
        protected IActivity _certicateUpdateActivity;
        readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        readonly IActivity _checkExistPaidPackagesActivity;
        readonly IActivity _updateConnectionActivity;
        readonly IActivity _checkBlockedDepartmentActivity;
        readonly IUserHistoryService _userHistoryService;

        protected IConnection _connection;
        protected IExchangeCreationManager _creationManager;
        protected LANBEREL.Fsgs.DAL.Facade.IFsgsDalFacade _dalFacade;
        protected IFsgsUoWService _uowService;
        protected IPackageService _packageService;
        protected IMimeBuildService _mimeBuildService;
        protected IClientsRepository _clientsRepository;
        protected IExchangeStatusService _statusService;

        public AbstractExpressSendActivity(
            IConnection connection,
            IExchangeCreationManager creationManager,
            LANBEREL.Fsgs.DAL.Facade.IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IPackageService packageService,
            IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IFsgsReportingStatisticRepository reportingStatistic,
            Func<Func<bool>, IActivity> getSyncActivity,
            IActivity certicateUpdateActivity,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IActivity updateConnectionActivity,
            IActivity checkExistPaidPackagesActivity,
            IActivity checkBlockedDepartmentActivity,
            IUserHistoryService userHistoryService)
        {
            _connection = connection;
            _creationManager = creationManager;

            _dalFacade = dalFacade;
            _uowService = uowService;
            _packageService = packageService;
            _mimeBuildService = mimeBuildService;
            _clientsRepository = clientsRepository;
            _statusService = statusService;

            _settingsService = settingsService;
            _mailLockService = mailLockService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;

            // A lambda is passed rather than the current value, so the sync activity sees this
            // activity's halted state whenever it asks, not just the state at construction time.
            _syncActivity = getSyncActivity(() => IsHalted);
            _certicateUpdateActivity = certicateUpdateActivity;
            _updateConnectionActivity = updateConnectionActivity;
            _checkExistPaidPackagesActivity = checkExistPaidPackagesActivity;
            _checkBlockedDepartmentActivity = checkBlockedDepartmentActivity;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _userHistoryService = userHistoryService;
        }

        /// <summary>
        /// Read by FileDocImportActivity.RefreshActivities to decide whether a new send activity is
        /// offered.
        /// </summary>
        public bool IsDocumentSendCorrect { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            // Reset at the start of every run so an earlier successful result cannot survive a run
            // that stops early.
            IsDocumentSendCorrect = false;

            try
            {
                // The three prerequisites run in a fixed order: connection update,
                // blocked-department check, paid-package check. A halt in any of them halts this
                // activity and returns before any exchange is created.
                _updateConnectionActivity.Run(progress);
                if (_updateConnectionActivity.IsHalted)
                {
                    Halt();
                    return;
                }

                _checkBlockedDepartmentActivity.Run(progress);
                if (_checkBlockedDepartmentActivity.IsHalted)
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

                // A certificate that cannot sign reports an error and returns without calling
                // Halt, so IsHalted is left as is while IsDocumentSendCorrect stays false; the
                // archive check below behaves the same way.
                if (!_checkNeedRereleaseCertificate.CanSign(_connection.Company.CeoCertificate))
                {
                    _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(new List<string> { _connection.Company.TitleWithComment });
                    progress.ReportError(new Exception("ФСГС. Отправка документа отменена. Необходимо перевыпустить сертификат ключа проверки электронной подписи (СКПЭП, ЭП)."));
                    return;
                }

                if (_connection.Company.IsArchive)
                {
                    progress.ReportError(Text.ErrSendArchiveCompany);
                    return;
                }

                IDocumentExchange exchange;
                // Creation, packing, MIME building, the session check and both saves share one
                // scope, and every early return below leaves it without reaching Commit.
                using (var scope = _uowService.GetScope())
                {
                    // Subclasses may reload entities here, and those reloads happen inside this
                    // same scope.
                    exchange = CreateExchange();

                    progress.ReportProgress(LANBEREL.Resources.Fsgs.Text.StartCreatePackageForExchange.SetParams(exchange.Type.FriendlyName()));
                    _packageService.PackExchange(exchange);
                    progress.ReportProgress(LANBEREL.Resources.Fsgs.Text.EndCreatePackageForExchange);

                    progress.ReportProgress(LANBEREL.Resources.Fsgs.Text.StartCreateMimeForExchange.SetParams(exchange.Type.FriendlyName()));
                    _mimeBuildService.BuildMimeFor(exchange, progress);
                    progress.ReportProgress(LANBEREL.Resources.Fsgs.Text.EndCreateMimeForExchange);

                    // Checks whether this activity was halted during packing or MIME building,
                    // returning before anything is saved.
                    if (IsHalted) return;

                    // First() throws when the exchange has no transactions; that exception lands
                    // in the catch below. The main document of the first transaction is the one
                    // guarded against concurrent edits.
                    var document = exchange.Transactions.First().MainDocument;
                    if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(document))
                    {
                        progress.ReportError(new Exception("Отправка документа невозможна. Документ был изменен другим пользователем."));
                        return;
                    }

                    // A fresh session identifier is written on the document and saved in the same
                    // transaction as the exchange.
                    document.SessionIdentifier = Guid.NewGuid().ToString();
                    _dalFacade.Repositories.DocumentRepository.Save(document);

                    _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                    scope.Commit();
                    // Counters change only after a successful commit. One Dirty is removed, and
                    // one Processing or one ProcessingOutgoingLetters is added depending on
                    // whether the exchange is a respondent letter.
                    _reportingStatistic.DecrementCounter(exchange.Connection, CounterType.Dirty);
                    if (exchange.Type == ExchangeType.RespondentLetter)
                    {
                        _reportingStatistic.IncrementCounter(exchange.Connection, CounterType.ProcessingOutgoingLetters);
                    }
                    else
                    {
                        _reportingStatistic.IncrementCounter(exchange.Connection, CounterType.Processing);
                    }
                }
                // Written after the scope is disposed, using the committed exchange's identifiers
                // and its first transaction's main document file name.
                _userHistoryService.WriteHistory(UserActionType.SendDoc, $"Id={exchange.Identifier},ExchangeID={exchange.ExchangeID},FileName={exchange.Transactions.First().MainDocument.FileName}");
                // A new mail activity is built on each run around the committed exchange, sharing
                // this activity's services and its certificate update activity.
                var sendMailActivity = new SendMailActivity(exchange, 
                    _clientsRepository, 
                    _statusService, 
                    _settingsService, 
                    _mailLockService,
                    _registerSessionService, 
                    _logger, 
                    _reportingStatistic,
                    _certicateUpdateActivity,
                    _dalFacade,
                    _uowService);
                sendMailActivity.Run(progress);
                if (sendMailActivity.IsHalted)
                {
                    Halt();
                    return;
                }

                // Set before the sync runs, so a failure inside sync does not reset it.
                IsDocumentSendCorrect = true;
                // The sync activity's halted state is not examined here.
                _syncActivity.Run(progress);
            }
            catch (Exception ex)
            {
                // Any exception from any step lands here, including one thrown after the commit
                // and counter updates. The activity is halted, the exception is reported to
                // progress, and its full message is logged at high priority.
                Halt();
                progress.ReportError(ex);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Called once per run inside the unit-of-work scope, before packing; the returned exchange
        /// is expected to have at least one transaction.
        /// </summary>
        protected abstract IDocumentExchange CreateExchange();
    }
}
