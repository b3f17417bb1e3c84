/*
 * The connection list is fixed once at the start of a run, and then each connection is handled
 * from start to end before the next one begins. For one connection, mail is received in its own
 * scope, a new-mail event is published, the received mail is processed if any arrived, and then
 * every packet that is ready to send is sent in a separate scope. Every unit of work here is
 * opened with Suppress participation, so none of these steps joins a transaction the caller may
 * have open. The company filter comes from the inherited _company field. The background flag fixed
 * in the constructor decides which connections get handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// For each connection allowed to exchange mail, this receives mail, processes what was
    /// received, and then sends the queued packets. With no company set it covers all available
    /// non-archive connections; with a company set, only that company's connections.
    /// </summary>
    public sealed class MailReceiveAndSendActivity : ForCompanyActivity
    {
        private ILoggerFacade _logger;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private IMailExchangeLockRepository _mailExchangeLockService;
        private IClientsRepository _clientRepository;
        private IFsgsSettingsService _settingsServce;
        private IEventAggregator _eventAggregator;
        private IRegisterSessionService _registerSessionService;
        private IMessageHandleService _messageHandleService;

        private IExchangeStatusService _statusService;
        private readonly IFsgsReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Set once by the constructor. It only affects which connections the loop below handles.
        /// </summary>
        private bool _isBackground;
        /// <summary>
        /// Passed unchanged to each receive and send activity that this run creates.
        /// </summary>
        private IActivity _updateServerCertActivity;

        public MailReceiveAndSendActivity(ILoggerFacade logger, 
            IFsgsDalFacade dalFacade, 
            IFsgsUoWService uowService, 
            IMailExchangeLockRepository mailExchangeLockService,
            IClientsRepository clientRepository,
            IFsgsSettingsService settingsServce,
            IEventAggregator eventAggregator,
            IRegisterSessionService registerSessionService,
            IMessageHandleService messageHandleService,
            IExchangeStatusService statusService, 
            IFsgsReportingStatisticRepository reportingStatistic,
            bool isBackground,
            IActivity updateServerCertActivity)
        {
            _logger = logger;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _mailExchangeLockService = mailExchangeLockService;
            _clientRepository = clientRepository;
            _settingsServce = settingsServce;
            _eventAggregator = eventAggregator;
            _registerSessionService = registerSessionService;
            _messageHandleService = messageHandleService;
            _statusService = statusService;
            _reportingStatistic = reportingStatistic;
            _isBackground = isBackground;
            _updateServerCertActivity = updateServerCertActivity;
        }
        
        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСГС: Обмен почтой.", Category.Info, Priority.High);
            IEnumerable<IConnection> connections;

            // ToList runs the query before this scope is disposed, so the loop works on a fixed,
            // already loaded list.
            using (_uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
            {
                // With no company, the query asks for available connections of non-archive
                // companies. With a company, only its identifier is given, so that company's
                // archive or unavailable connections can still be returned.
                var connectionsQuery = _company == null ? new FsgsConnectionQueryParam
                {
                    ForArchiveCompany = false
                    , IsAvailable = true
                } : new FsgsConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { _company.Identifier }
                };

                // CanExchangeMail is set after the branch, so both query shapes filter on it in
                // the repository rather than in memory.
                connectionsQuery.CanExchangeMail = true;

                connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionsQuery).ToList();
            }

            foreach (var connection in connections)
            {
                // In background mode, only companies that allow auto exchange are handled. A
                // manual run handles every connection.
                if ((_isBackground && connection.Company.CanAutoExchangeMail) || _isBackground == false)
                {
                    progress.ReportProgress($"ОКПО: {connection.Okpo}");

                    // Stays at 0 if receiving throws, so mail processing is skipped for that
                    // connection. Sending still goes ahead.
                    int count = 0;

                    // A new argument is created for each connection, so each event published below
                    // carries info for that connection only.
                    var resultArg = new NewMailCountChangedArg(ModuleType.Fsgs);

                    try
                    {
                        using (var scope = _uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
                        {
                            // A new receive activity is created for each connection, because it
                            // holds that connection's counters and halt state.
                            var receiveMailActivity = new ReceiveMailActivity(connection, _dalFacade,
                                _mailExchangeLockService, _clientRepository, _settingsServce, _registerSessionService,
                                _logger, _eventAggregator, _updateServerCertActivity, _reportingStatistic);

                            receiveMailActivity.Run(progress);
                            // The count is read before the halt check, so a halted receive that
                            // reported messages still leads to processing below.
                            count = receiveMailActivity.ReceivedMessagesCount;

                            // The receive scope is committed only when receiving did not halt. A
                            // halted receive rolls back its changes, and the new-mail info is not
                            // added.
                            if (!receiveMailActivity.IsHalted)
                            {
                                // The number attached to the company is the activity's
                                // NotReceivedMessagesCount, not the received count taken above.
                                resultArg.AddInfo(connection.Company, Text.MsgFSGS_HasNewMessages, receiveMailActivity.NotReceivedMessagesCount);
                                
                                scope.Commit();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // After a receive error, the loop still publishes the event and goes on to
                        // send for this same connection.
                        progress.ReportError(e);
                    }

                    // This is published even after a failure, possibly with an empty argument, so
                    // counters shown elsewhere get refreshed.
                    _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(resultArg);

                    // For example, if 3 messages were received, processing runs; if 0 were
                    // received, or receiving threw, processing is skipped.
                    if (count > 0)
                    {
                        // This runs after the receive scope has closed, so processing works in
                        // scopes it opens from the same unit-of-work service.
                        new ProcessMailForConnectionActivity(connection, _dalFacade, _uowService, _messageHandleService).Run(progress);
                    }

                    ICollection<IDocumentExchange> listToSend;

                    // The send list is queried only after receiving and processing have run for
                    // this connection.
                    using (_uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
                    {
                        // The connection is matched by its identifier as a string, in a one-item
                        // list, together with the ready-to-send filter.
                        var toSendParams = new FsgsExchangeQueryParam
                        {
                            RelatedConnectionsIdentifiers = new List<string>{connection.Identifier.ToString()}
                            ,
                            GetReadyToSend = true
                        };

                        listToSend = _dalFacade.Repositories.ExchangeRepository.Query(toSendParams).ToList();
                    }

                    if (listToSend.Any())
                    {
                        foreach (var exchange in listToSend)
                        {
                            try
                            {
                                // Each packet is reloaded with its send includes and sent in its
                                // own scope and try block. A failure on one packet does not stop
                                // the others.
                                using (_uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
                                {
                                    // The reloaded instance, carrying the send includes, is what
                                    // goes to the send activity. The queried instance is not
                                    // passed on.
                                    var reloaded = _dalFacade.Repositories.ExchangeRepository
                                        .Reload(exchange, _dalFacade.Includes.DocumentExchangeIncludesSet.LoadToSendRecieve);

                                    // The send activity also gets the DAL facade and the
                                    // unit-of-work service, so it can open scopes of its own
                                    // inside this one.
                                    new SendMailActivity(reloaded, _clientRepository, _statusService, _settingsServce, _mailExchangeLockService, _registerSessionService,
                                            _logger, _reportingStatistic, _updateServerCertActivity, _dalFacade, _uowService).Run(progress);
                                }
                            }
                            catch (Exception e)
                            {
                                progress.ReportError(e);
                            }
                        }
                    }
                    else
                    {
                        // With nothing to send, a zero count is reported from the infrastructure
                        // resources, not the Fsgs ones.
                        progress.ReportProgress(string.Format(LANBEREL.Resources.Infrastructure.Text.CountMailToSend, 0));
                    }
                }
            }
        }
    }
}
