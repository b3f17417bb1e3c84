/*
 * Runs mail reception across several connections and adds up the results. ForCompany can narrow
 * the run to one company. InnerRun then loads the mail-capable connections and, for each one, runs
 * a new MailReceiveActivity inside its own unit-of-work scope, summing received and outstanding
 * counts. A failure on one connection is reported and the loop moves on to the next. After the
 * loop a single NewMailCountChangedEvent is published with per-company outstanding counts.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    public class ReceiveAllMailActivity : LANBEREL.Repository.Activities.Activity, IMailReceiveForCompanyActivity  
    {
        protected readonly IPribevioDalFacade _dalFacade;
        protected readonly IPribevioUoWService _uowService;
        protected readonly IExchangeStatusService _statusService;
        protected readonly IMailClientSet _mailClientSet;
        protected readonly IPribevioSettingsService _settings;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IRegisterSessionService _registerSessionService;
        protected readonly ILoggerFacade _logger;
        private ICompany _company;
        /// <summary>
        /// Set only through the constructor; when true, companies without automatic mail exchange
        /// enabled are skipped.
        /// </summary>
        protected bool _isBackground;
        protected readonly IActivity _updateServerCertActivity;
        protected readonly IPribevioReportingStatisticRepository _reportingStatistic;

        public ReceiveAllMailActivity(
            IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IExchangeStatusService statusService,
            IMailClientSet mailClientSet, IPribevioSettingsService settings, IEventAggregator eventAggregator,
            IRegisterSessionService registerSessionService, ILoggerFacade logger, IActivity updateServerCertActivity, 
            IPribevioReportingStatisticRepository reportingStatistic,
            bool isBackground = false)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statusService = statusService;
            _mailClientSet = mailClientSet;
            _settings = settings;
            _eventAggregator = eventAggregator;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _isBackground = isBackground;
            _updateServerCertActivity = updateServerCertActivity;
            _reportingStatistic = reportingStatistic;
        }

        public int NotReceivedMessagesCount { get; private set; }

        public int ReceivedMessagesCount { get; private set; }

        /// <summary>
        /// Call before Run to limit the run to one company; the value stays set for later runs, and
        /// without a call every available non-archive connection is used.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСС : Прием почты.", Category.Info, Priority.High);
            // Totals are reset per run so they cover only this run's connections.
            NotReceivedMessagesCount = 0;
            ReceivedMessagesCount = 0;
            var connections = new System.Collections.Generic.List<LANBEREL.Pribevio.DAL.Entities.IConnection>();

            // Connections are read in a transaction-suppressing scope that is disposed before any
            // receiving starts.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressAll))
            {
                // With a company set, availability and archive status are not filtered; only the
                // company identifier and mail capability are.
                connections = _company.IsNull()
                    ? _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                        {
                            IsAvailable = true,
                            ForArchiveCompany = false,
                            CanExchangeMail = true
                        }).ToList()
                    : _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                        {
                            CompanyIdentifier = _company.Identifier,
                            CanExchangeMail = true
                        }).ToList();
            }

            // One argument object collects info for every processed connection, so listeners get a
            // single combined notification.
            var newMailCountChangedArg = new NewMailCountChangedArg(ModuleType.Pribevio);
            foreach(var connection in connections)
            {
                if (_isBackground && !connection.Company.CanAutoExchangeMail)
                {
                    continue;
                }
                try
                {
                    // Each connection gets its own scope, committed only if its activity returns;
                    // an exception skips Commit and is reported by the catch below.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressAll))
                    {
                        // A new activity per connection, so its counters start clean.
                        var activity = new MailReceiveActivity(connection, _statusService, _mailClientSet, _settings, 
                            _dalFacade, _registerSessionService, _logger, _eventAggregator, this._updateServerCertActivity, this._reportingStatistic);
                        activity.Run(progress);
                        NotReceivedMessagesCount += activity.NotReceivedMessagesCount;
                        ReceivedMessagesCount += activity.ReceivedMessagesCount;
                        // Listeners receive the outstanding count per company, which is 0 after a
                        // complete receive.
                        newMailCountChangedArg.AddInfo(connection.Company, Text.MsgPRIBEVIO_HasNewMessages.SetParams(connection.Company.TitleWithComment),
                                                       activity.NotReceivedMessagesCount);
                        scope.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Reporting without rethrowing lets the remaining connections still be
                    // processed.
                    progress.ReportError(ex);
                }
            }
            // Published even when no connection ran, in which case no info was added to the
            // argument.
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(newMailCountChangedArg);
        }
    }
}
