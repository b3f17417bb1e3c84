/*
 * Receives mail for every mail-capable connection, either of one company or of all active ones,
 * and totals the received and not-received counts. Connections are loaded in a read-only
 * unit-of-work scope. For each one, a mail-client factory closure is built from the server
 * settings, the connection's email and the company's CEO certificate, and a ReceiveMailActivity in
 * Receive mode is run with it. Per-connection counts are summed into this activity's properties
 * and gathered into one NewMailCountChangedArg, which is published once after the loop. A failing
 * connection is reported and skipped, and a halt ends the run early.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

#endregion

namespace LANBEREL.Edo.LogicLayer.Mail
{
    internal class ReceiveAllMailActivity : Activity, IMailReceiveForCompanyActivity
    {
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IMailExchangeLockRepository _mailLockSvc;
        /// <summary>
        /// This is passed unchanged to each ReceiveMailActivity; this class never calls it itself.
        /// </summary>
        private Func<IConnection, bool> _connIsJoinedToReglament;
        private IEdoSettingsService _settingsService;
        private IRegisterSessionService _registerSessionService;
        private ILoggerFacade _logger;
        private IEventAggregator _eventAggregator;

        private ICompany _company;
        private IEdoSyncService _syncService;
        private IMailClientFactory _mailClientFactory;
        /// <summary>
        /// Handed to each ReceiveMailActivity, which runs it to refresh the server certificate when
        /// a receive fails with ServerCertificateErrorException.
        /// </summary>
        private IActivity _certicateUpdateActivity;
	    protected IEdoReportingStatisticRepository _reportingStatistic;

        public ReceiveAllMailActivity(
            IEdoSettingsService settingsService,
            IMailExchangeLockRepository mailLockSvc,
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService,
            Func<IConnection, bool> connIsJoinedToReglament,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IEventAggregator eventAggregator,
            IEdoSyncService syncService,
            IMailClientFactory mailClientFactory,
            IActivity certicateUpdateActivity, IEdoReportingStatisticRepository reportingStatistic)
        {
            // Only these five arguments are null-checked. The others are stored as given, yet
            // logger is used at the start of InnerRun and eventAggregator at its end.
            dalFacade.ThrowIfNull();
            uowService.ThrowIfNull();
            mailLockSvc.ThrowIfNull();
            connIsJoinedToReglament.ThrowIfNull();
            settingsService.ThrowIfNull();
            _dalFacade = dalFacade;
            _uowService = uowService;
            _mailLockSvc = mailLockSvc;
            _connIsJoinedToReglament = connIsJoinedToReglament;
            _settingsService = settingsService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _syncService = syncService;
            _mailClientFactory = mailClientFactory;
            _certicateUpdateActivity = certicateUpdateActivity;
            _reportingStatistic = reportingStatistic;
        }

        public int ReceivedMessagesCount { get; private set; }
        public int NotReceivedMessagesCount { get; private set; }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ЭДО : Прием почты.", Category.Info, Priority.High);
            List<IConnection> connections = new List<IConnection>();
            // Both counts are reset on every run, so a reused instance reports only its latest
            // run, not a running total.
            NotReceivedMessagesCount = 0;
            ReceivedMessagesCount = 0;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyNotWrap))
            {
                // A null company selects all connections that are not archived and are available.
                // Otherwise the query filters only by the company's Identifier.
                if (_company.IsNull())
                {
                    var query = new EdoConnectionQueryParam()
                    {
                        IsArchive = false,
                        IsAvailable = true,
                    };
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                }
                else
                {
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam() { CompanyIdentifiers = new Guid[] { _company.Identifier } }).ToList();
                }

            }
            // A single argument collects entries for all connections, so subscribers get one event
            // per run rather than one per connection.
            var hasNewMailArg = new NewMailCountChangedArg(ModuleType.Edo);
            // CanExchangeMail is checked in memory. Connections that cannot exchange mail get no
            // entry in the published argument.
            foreach (var connection in connections.Where(c => c.CanExchangeMail == true))
            {
                if (IsHalted == true)
                {
                    // A halt returns before the publish at the end, so a halted run raises no
                    // NewMailCountChangedEvent.
                    return;
                }
                try
                {
					// A connection whose company has no CEO certificate thumbprint fails here,
					// before any client is created. The catch below turns this into a progress
					// error and moves on to the next connection.
					if (connection.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
					{
						throw new Exception(LANBEREL.Resources.Infrastructure.Text.Err_CeoCertNotFound_Short);
					}
                    // The lambda captures this iteration's connection. The settings are read each
                    // time the factory is invoked, not when the lambda is built.
                    Func<MailExchangeMode, IMailClient> method = (MailExchangeMode mode) => {
                        return _mailClientFactory.GetClient(mode, _settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort, connection.Email, connection.Company.CeoCertificate);
                    };
                    ReceiveMailActivity receiveActivity = new ReceiveMailActivity(connection,
						method,
						_mailLockSvc,
						_dalFacade,
						_uowService,
						MailExchangeMode.Receive,
						_connIsJoinedToReglament,
						_registerSessionService,
						_logger,
						_eventAggregator,
						_certicateUpdateActivity,
						_reportingStatistic);
                    receiveActivity.Run(progress);
                    // Counts are added only after Run returns normally. If Run throws, that
                    // connection adds nothing and gets no entry in hasNewMailArg. For example, two
                    // connections receiving 3 and 2 messages give ReceivedMessagesCount 5.
                    NotReceivedMessagesCount += receiveActivity.NotReceivedMessagesCount;
                    ReceivedMessagesCount += receiveActivity.ReceivedMessagesCount;
                    // The entry records how many messages are still not received for the company,
                    // for example 0 after a complete receive.
                    hasNewMailArg.AddInfo(connection.Company, Resources.Edo.Text.HasNewMessages, receiveActivity.NotReceivedMessagesCount);
                }
                catch (Exception ex)
                {
                    // Errors are swallowed per connection, so the event below is still published
                    // after failures.
                    progress.ReportError(ex);
                }
            }
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(hasNewMailArg);
        }
    }
}
