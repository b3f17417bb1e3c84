/*
 * Sends outgoing exchange mail either for one company chosen through ForCompany or, when none was
 * set, for every non-archived available connection. InnerRun reads the connections inside a
 * unit-of-work scope. Then, outside that scope, it builds one SendMailActivity for each connection
 * that can exchange mail. Each activity gets a client factory bound to the configured server hosts
 * and to that connection's mailbox and CEO certificate. The chosen company is the only state set
 * between construction and Run, so ForCompany must be called before Run for a single-company pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;
using LANBEREL.Resources.Common;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Edo.LogicLayer.Mail
{

    /// <summary>
    ///     Активность для отправки всей почты ЭДО для выбранной компании или для всех компаний владельца СПС
    /// </summary>
    class SendAllMailActivity : Activity, IForCompanyActivity
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IMailExchangeLockRepository _mailLockSvc;
        /// <summary>
        /// Passed through unchanged to each SendMailActivity and its base activity.
        /// </summary>
        private readonly Func<IConnection, bool> _connIsJoinedToReglament;
        private readonly IEdoSettingsService _settingsService;
        private readonly IExecutionRightsSet _executionRightsSet;
        private readonly IExecutionRightsWrapper _executionWrapper;
        private readonly IRegisterSessionService _registerSessionService;
        private readonly ILoggerFacade _logger;
        private IEdoReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Null until ForCompany is called; while it stays null, InnerRun sends for all
        /// non-archived available connections.
        /// </summary>
        private ICompany _company;
        /// <summary>
        /// Forwarded to each SendMailActivity, which runs it when the server certificate is
        /// rejected during a send.
        /// </summary>
        private IActivity _certicateUpdateActivity;
        private readonly IMailClientFactory _mailClientFactory;
        #region .ctor
        public SendAllMailActivity(
            IEdoSettingsService settingsService,
            IMailExchangeLockRepository mailLockSvc,
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService,
            IExecutionRightsSet executionRightsSet,
            IExecutionRightsWrapper executionWrapper,
            Func<IConnection, bool> connIsJoinedToReglament,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IEdoReportingStatisticRepository reportingStatistic,
            IMailClientFactory mailClientFactory,
            IActivity certicateUpdateActivity)
        {
            // Only these five dependencies are checked here; the others are stored as given and
            // first used when a connection is processed.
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
            _executionRightsSet = executionRightsSet;
            _executionWrapper = executionWrapper;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _mailClientFactory = mailClientFactory;
            _certicateUpdateActivity = certicateUpdateActivity;
        }
        #endregion

        /// <summary>
        /// Sets the company InnerRun works on; passing null switches back to the all-connections
        /// mode.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ЭДО : Отправка почты.", Category.Info, Priority.High);
            List<IConnection> connections = new List<IConnection>();
            using (var u = _uowService.GetScope())
            {
                // With no company set, the query excludes archived and unavailable connections;
                // with a company, it filters only by that company's identifier.
                if (_company.IsNull())
                {
                    var query = new EdoConnectionQueryParam
                    {
                        IsArchive = false,
                        IsAvailable = true,
                    };

                    // ToList loads the connections while the scope is open, because the sending
                    // loop below runs after the scope is disposed.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();

                }
                else
                {

                // The CanExchangeMail filter in the loop below still applies to these connections.
                connections = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                {
                    CompanyIdentifiers = new[] {_company.Identifier}
                }).ToList();

                }
            }

            foreach (var connection in connections.Where(c => c.CanExchangeMail))
            {
                // A halt stops before the next connection; messages already sent for earlier
                // connections stay sent.
                if (IsHalted) return;

                try
                {
                    // A company without a CEO certificate thumbprint fails here and is reported
                    // like any other error, without stopping the loop.
                    if (connection.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
                        throw new Exception(LANBEREL.Resources.Common.Text.CompanyCertNotFound);

                    // The lambda captures the current connection, so each client it creates uses
                    // that connection's email and CEO certificate with the main host and port and
                    // the alternative pair from settings.
                    Func<MailExchangeMode, IMailClient> mailClientMethod = mode => _mailClientFactory.GetClient
                            (mode,
                             _settingsService.EDOServerHost,
                             _settingsService.EDOServerPort,
                             _settingsService.EDOServerAlternativeHost,
                             _settingsService.EDOServerAlternativePort,
                             connection.Email,
                             connection.Company.CeoCertificate);


                    var act = new SendMailActivity(connection,
                        mailClientMethod,
                        _mailLockSvc,
                        _dalFacade,
                        _uowService,
                        MailExchangeMode.Api,
                        _connIsJoinedToReglament,
                        _executionRightsSet,
                        _executionWrapper,
                        _registerSessionService,
                        _logger,
                        _reportingStatistic,
                        _certicateUpdateActivity);

                    act.Run(progress);
                }
                catch (Exception ex)
                {
                    // Any error for one connection is reported to progress and the loop goes on
                    // with the next connection.
                    progress.ReportError(ex);
                }
            }
        }
    }
}
