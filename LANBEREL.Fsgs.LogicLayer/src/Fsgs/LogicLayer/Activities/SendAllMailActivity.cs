/*
 * Sends pending mail for either one company or every available connection. InnerRun picks the
 * connections: those of the company set through ForCompany, or, when no company was set, all
 * available connections with ForArchiveCompany = false. Connections whose CanExchangeMail is false
 * are skipped. In background mode, companies that do not allow automatic exchange are skipped as
 * well. For each remaining connection, SendMailForConnection loads the exchanges that are ready to
 * send. It reloads each exchange with its send/receive includes and runs a fresh SendMailActivity
 * on it inside a serial scope. An exception escaping one exchange is reported to progress, and the
 * loop moves on to the next exchange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.MailExchangeLock;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class SendAllMailActivity : Activity, IForCompanyActivity
    {
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;

        private readonly IMailExchangeLockRepository _mailLockService;
        private readonly IClientsRepository _clientsRepository;
        private readonly IExchangeStatusService _statusService;
        private readonly IFsgsSettingsService _settingsService;
        private readonly IRegisterSessionService _registerSessionService;
        private ILoggerFacade _logger;
        /// <summary>
        /// Stays null unless ForCompany is called. A null value makes InnerRun select connections
        /// across all companies instead of one.
        /// </summary>
        private ICompany _company;
        /// <summary>
        /// Fixed by the constructor, false by default. When true, connections whose company has
        /// CanAutoExchangeMail = false are not sent.
        /// </summary>
        private readonly bool _isBackground;
        private readonly IFsgsReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Not run here. It is handed to every SendMailActivity, which runs it when authentication
        /// fails with a server certificate error.
        /// </summary>
        private readonly IActivity _updateServerCertActivity;

        public SendAllMailActivity(IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IMailExchangeLockRepository mailLockService,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService, 
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger, 
            IFsgsReportingStatisticRepository reportingStatistic,
            IActivity updateServerCertActivity,
            bool isBackground = false)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;

            _mailLockService = mailLockService;
            _clientsRepository = clientsRepository;
            _statusService = statusService;
            _settingsService = settingsService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _isBackground = isBackground;
            _updateServerCertActivity = updateServerCertActivity;
        }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСГС : Отправка почты.", Category.Info, Priority.High);
            List<IConnection> connections;
            // ToList forces the query to run while the serial scope is still open. The connections
            // are then iterated outside it.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serial))
            {
                // IsNull is an extension call, so it works on a null _company without throwing.
                if (_company.IsNull())
                    connections = _dalFacade.Repositories.ConnectionRepository
                        .Query(new FsgsConnectionQueryParam
                        {
                            ForArchiveCompany = false,
                            IsAvailable = true
                        }).ToList();
                else
                    connections = _dalFacade.Repositories.ConnectionRepository
                        .Query(new FsgsConnectionQueryParam
                        {
                            CompanyIdentifiers = new[] { _company.Identifier }
                        })
                        .ToList();
            }
            // Filtering happens in memory on the loaded list, after the query scope has closed.
            foreach (var connection in connections.Where(c => c.CanExchangeMail))
            {
                // The background check reads connection.Company, so every connection processed in
                // background mode must have its company loaded.
                if (_isBackground && !connection.Company.CanAutoExchangeMail)
                    continue;
                SendMailForConnection(connection, progress);
            }
        }

        private void SendMailForConnection(IConnection connection, IProgressReport progress)
        {
            // The empty list is only a starting value. The query result replaces it.
            List<IDocumentExchange> ready2SendExchanges =  new List<IDocumentExchange>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serial))
            {
                // The connection identifier is passed as a string inside a one-element list, so
                // the query is limited to exchanges related to this single connection.
                var connectionParam = new FsgsExchangeQueryParam
                {
                    RelatedConnectionsIdentifiers = new List<string> { connection.Identifier.ToString() },
                    GetReadyToSend = true
                };

                ready2SendExchanges = _dalFacade.Repositories.ExchangeRepository.Query(connectionParam).ToList();
            }

            // With nothing ready, the activity reports a count of 0 instead of starting any
            // sender.
            if (ready2SendExchanges.Any())
            {
                foreach (var exchange in ready2SendExchanges)
                {
                    try
                    {
                        // The reload takes place in the same serial scope in which the
                        // SendMailActivity then runs. The exchange is therefore sent with freshly
                        // loaded transactions and connection data, not the copy loaded in the
                        // earlier query scope.
                        using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serial))
                        {
                            var ex = _dalFacade.Repositories.ExchangeRepository.Reload(exchange,
                                _dalFacade.Includes.DocumentExchangeIncludesSet.LoadToSendRecieve);
                            new SendMailActivity(ex, _clientsRepository,
                                _statusService, _settingsService,
                                _mailLockService, _registerSessionService,
                                _logger,
                                _reportingStatistic,
                                _updateServerCertActivity,
                                _dalFacade,
                                _uowService).Run(progress);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching per exchange keeps one failing exchange from stopping the rest.
                        // Exchanges of the same connection that come later are still attempted.
                        progress.ReportError(ex);
                    }
                }
            }
            else
            {
                // Example: a connection with no ready exchanges produces one progress line with
                // the count text filled with 0.
                progress.ReportProgress(string.Format(Text.CountMailToSend, 0));
            }

            
        }
    }
}
