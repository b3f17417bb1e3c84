/*
 * Receives mail for every qualifying connection by running one ReceiveMailActivity per connection.
 * It covers either all companies or the single company set through ForCompany, which must be
 * called before Run to narrow the set. The received and not-received counts are summed across
 * connections. Each connection whose run was not halted is added to one NewMailCountChangedEvent
 * argument, which is published at the end. Each connection runs in its own ReadUncommitted scope,
 * committed only when that connection's run was not halted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class ReceiveAllMailActivity : Activity, IMailReceiveForCompanyActivity
    {
        private IFsgsDalFacade _dalFacade;

        private IFsgsUoWService _uowService;

        private IMailExchangeLockRepository _mailExchangeLockService;

        private IClientsRepository _clientRepository;

        private IFsgsSettingsService _settingsServce;

        private IEventAggregator _eventAggregator;

        private IRegisterSessionService _registerSessionService;

        private ILoggerFacade _logger;

        /// <summary>
        /// Null means all companies; ForCompany sets it, and the value stays in place for later
        /// runs.
        /// </summary>
        private ICompany _company;

        /// <summary>
        /// When true, connections whose company does not allow automatic mail exchange are skipped;
        /// interactive runs ignore that company setting.
        /// </summary>
        private bool _isBackground;

        /// <summary>
        /// Handed to each ReceiveMailActivity, which runs it when server authentication fails with
        /// a certificate error.
        /// </summary>
        private IActivity _updateServerCertActivity;

        private IFsgsReportingStatisticRepository _reportingStatistic;

        public ReceiveAllMailActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMailExchangeLockRepository mailExchangeLockService, IClientsRepository clientRepository, IFsgsSettingsService settingsServce, IEventAggregator eventAggregator, 
            IRegisterSessionService registerSessionService, ILoggerFacade logger, IActivity updateServerCertActivity, IFsgsReportingStatisticRepository reportingStatistic, bool isBackground = false)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _mailExchangeLockService = mailExchangeLockService;
            _clientRepository = clientRepository;
            _settingsServce = settingsServce;
            _eventAggregator = eventAggregator;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _isBackground = isBackground;
            _updateServerCertActivity = updateServerCertActivity;
        }

        public int ReceivedMessagesCount { get; private set; }
        public int NotReceivedMessagesCount { get; private set; }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСГС : Прием почты.", Category.Info, Priority.High);
            // Counters are zeroed so a second Run reports only its own totals.
            NotReceivedMessagesCount = 0;
            ReceivedMessagesCount = 0;
            List<Fsgs.DAL.Entities.IConnection> connections = new List<Fsgs.DAL.Entities.IConnection>();
            using(var uow = _uowService.GetScope())
            {
                if (_company.IsNull())
                {
                    var param = new FsgsConnectionQueryParam()
                    {
                        ForArchiveCompany = false, 
                        IsAvailable = true
                    };
                
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(param).ToList();
                }
                else
                {
                    // This query filters only by company identifier, so archive or unavailable
                    // connections of that company are included; the CanExchangeMail filter below
                    // applies to both branches.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                    {
                        CompanyIdentifiers = new Guid[]{_company.Identifier}
                    }).ToList();
                }
            }

            var arg = new NewMailCountChangedArg(LANBEREL.Repository.Enums.ModuleType.Fsgs);
            foreach (var connection in connections.Where(c => c.CanExchangeMail))
            {
                // Example: with _isBackground true and a company whose CanAutoExchangeMail is
                // false, that connection is skipped and adds nothing to the counters or the event
                // argument.
                if (!_isBackground || connection.Company.CanAutoExchangeMail)
                {
                    try
                    {
                        using (var uow = _uowService.GetScope(IsolationLevel.ReadUncommitted))
                        {
                            var receiveMailActivity = new ReceiveMailActivity(connection, _dalFacade, _mailExchangeLockService, _clientRepository, _settingsServce, _registerSessionService, _logger, _eventAggregator, _updateServerCertActivity, _reportingStatistic);
                            receiveMailActivity.Run(progress);
                            // Counts are added even from halted runs, so the totals include
                            // connections whose receive stopped part way.
                            NotReceivedMessagesCount += receiveMailActivity.NotReceivedMessagesCount;
                            ReceivedMessagesCount += receiveMailActivity.ReceivedMessagesCount;
                            // ReceiveMailActivity calls Halt instead of rethrowing when its
                            // receive fails. IsHalted therefore decides whether this scope's
                            // changes are committed; a halted run's scope is disposed uncommitted.
                            if (!receiveMailActivity.IsHalted)
                            {
                                // The count passed here is what was left unreceived for this
                                // connection, not what was received.
                                arg.AddInfo(connection.Company, Resources.Fsgs.Text.MsgFSGS_HasNewMessages, receiveMailActivity.NotReceivedMessagesCount);
                                uow.Commit();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the inner activity's own handling, such as
                        // opening the scope or building the activity, and continues with the next
                        // connection.
                        progress.ReportError(ex);
                    }
                }
            }

            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(arg);
        }
    }
}
