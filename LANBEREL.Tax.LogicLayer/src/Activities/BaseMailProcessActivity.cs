/*
 * Processes a connection's tax mail messages one at a time while holding a lock on the connection.
 * InnerRun takes the lock and asks the subclass for messages through GetMessagesToDispatch. It
 * reloads each message from the message repository in its own unit-of-work scope, hands it to the
 * transport facade and tallies outcomes per document type in _statistic. A failing message is
 * logged and counted as an error without ending the loop, and the tally is attached to the
 * progress report at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.MailExchangeLock;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public abstract class BaseMailProcessActivity : Activity
    {
        #region Protected Fields

        protected ITransportLayerFacade _repositoryFacade;
        protected IConnection _сonnection;
        protected IMailExchangeLockRepository _mailExchangeLockService;
        /// <summary>
        /// Per-run count of messages by document type, cleared when InnerRun starts.
        /// </summary>
        protected Dictionary<DocumentContentType, Int32> _statistic;
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ITaxReportingStatisticRepository _reportingStatistic;
        protected IEventAggregator _eventAggregator;
        protected IApplicationState _appState;
        protected readonly ILoggerFacade _logger;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// InnerRun calls Count() twice on the result and then enumerates it, so the sequence must
        /// yield the same items each time; only the flags and Identifier of each item are read.
        /// </summary>
        protected abstract IEnumerable<IMessage> GetMessagesToDispatch();

        #endregion

        #region ctor

        public BaseMailProcessActivity(
            IConnection connection,
            ITransportLayerFacade repositoryFacade,
            IMailExchangeLockRepository mailLockService,
            ITaxUoWService uoWService,
            ITaxDalFacade dalFacade,
            ITaxReportingStatisticRepository reportingStatistic,
            IEventAggregator eventAggregator,
            IApplicationState appState,
            ILoggerFacade logger)
        {
            _сonnection = connection;
            _repositoryFacade = repositoryFacade;
            _uowService = uoWService;
            _statistic = new Dictionary<DocumentContentType, int>();
            _mailExchangeLockService = mailLockService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _appState = appState;
            _eventAggregator = eventAggregator;
            _logger = logger;
        }

        #endregion

        protected override void InnerRun(IProgressReport progress)
        {
            _statistic.Clear();

            ConnectionMailLockKey grabLockKey = ConnectionMailLockKey.Create(_сonnection);

            // A refused lock ends the run with a progress note. This check sits before the try, so
            // ReleaseLock is not called for a lock that was never taken.
            if (!_mailExchangeLockService.GraspLock(ModuleType.Tax, grabLockKey, 120))
            {
                progress.ReportProgress(Text.ConnectionInUse);
                return;
            }
            try
            {
                var messages = GetMessagesToDispatch();

                progress.ReportProgress(string.Format(Text.CountMailToProcess, messages.Count()));
                progress.ReportProgress(Text.StartMailProcess);

                if (messages.Count() > 0)
                    foreach (var item in messages)
                    {
                        // A message flagged ProcessError or FoundDecryptError is being reprocessed
                        // and lowers the error counter; any other message lowers the unprocessed
                        // counter.
                        var isReprocessing = item.GetFlags(MessageFlags.ProcessError) || item.GetFlags(MessageFlags.FoundDecryptError);
                        progress.ReportProgress(isReprocessing ? "Переобработка ошибочного сообщения..." : "Обработка необработанного сообщения...");

                        if (isReprocessing)
                            _reportingStatistic.DecrementCounter(_сonnection.Company, null, CounterType.ErrorMessagesCount);
                        else
                            _reportingStatistic.DecrementCounter(_сonnection.Company, null, CounterType.UnprocessedMessagesCount);

                        // Halting is checked between messages, so a message already in progress is
                        // finished first.
                        if (IsHalted)
                            break;

                        try
                        {
                            using (var scope = _uowService.GetScope())
                            {
                                // The message is fetched again by identifier inside this scope,
                                // and that copy is what gets processed, deleted and committed.
                                var query = new TaxMessageQueryParam { Identifier = item.Identifier.ToString() };
                                var message = _dalFacade.Repositories.MessageRepository.Query(query).FirstOrDefault();

                                progress.ReportProgress("Получено сообщение из БД");

                                var result = _repositoryFacade.ProcessMessage(_сonnection, message);

                                progress.ReportProgress("Сообщение обработано");

                                // Success adds one under result.DocumentType; a Duplicate result
                                // instead deletes the stored copy, so later queries no longer
                                // return it.
                                if (result.ProcessState == MessageProcessState.Success)
                                {
                                    UpdateStatistic(result.DocumentType);
                                }

                                if (result.ProcessState == MessageProcessState.Duplicate)
                                {
                                    _dalFacade.Repositories.MessageRepository.Delete(message);
                                }

                                // Commit is reached only if nothing above threw; a failing message
                                // leaves the scope through the catch without it.
                                scope.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            progress.ReportError(string.Format("Ошибка обработки сообщения: {0}", ex.FullMessage()));
                            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);

                            // Every failure is tallied under DocumentContentType.Error, so the
                            // detail report appears even when all messages fail.
                            UpdateStatistic(DocumentContentType.Error);

                            // This applies only to a Represented company whose error counter reads
                            // exactly 1 here. The user's company entry with no RepresentedBy and
                            // the same Identifier is marked HasErrors, and the event is published
                            // even if no entry matched.
                            if (_сonnection.Company.RepresentativeMode == RepresentativeModeEnum.Represented
                                && _reportingStatistic.GetCounter(_сonnection.Company, null,
                                    CounterType.ErrorMessagesCount) == 1)
                            {
                                var c = _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(cmp => cmp.RepresentedBy == null && cmp.Identifier == _сonnection.Company.Identifier);

                                if (c != null)
                                {
                                    c.HasErrors = true;
                                }

                                _eventAggregator.GetEvent<RepresentativeErrorsChangedEvent>().Publish(_сonnection.Company);
                            }
                        }

                        // The lock is prolonged after every message, failed or not, with the same
                        // 120 used to take it.
                        _mailExchangeLockService.ProlongLock(ModuleType.Tax, grabLockKey, 120);
                    }

                ReportProgressAfter(progress);
                progress.ReportProgress(Text.EndMailProcess);
            }
            catch (Exception e)
            {
                progress.ReportError(string.Format("Ошибка при обработке сообщений: {0}", e.FullMessage()));
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                // Errors outside the per-message catch, for example from GetMessagesToDispatch,
                // are reported, logged and rethrown; the finally still releases the lock.
                throw;
            }
            finally
            {
                _mailExchangeLockService.ReleaseLock(ModuleType.Tax, grabLockKey);
            }
        }

        private void ReportProgressAfter(IProgressReport progress)
        {
            // A run with no messages adds no details, and neither does a report that is not
            // IWithDetailsReport.
            if (_statistic.Values.Sum() > 0 && progress is IWithDetailsReport)
            {
                (progress as IWithDetailsReport).AddDetails(new TaxReportDetailItem(_statistic));
            }
        }

        private void UpdateStatistic(DocumentContentType mtype)
        {
            // TryGetValue leaves a at 0 for an unseen type, so the first Error gives 1 and the
            // next gives 2.
            int a = 0;
            _statistic.TryGetValue(mtype, out a);
            a++;
            _statistic[mtype] = a;
        }
    }
}
