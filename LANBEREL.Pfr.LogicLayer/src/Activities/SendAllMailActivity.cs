/*
 * Sends every ready-to-send exchange for each connection that can exchange mail, across all
 * companies or for the single company set by ForCompany. Connections are loaded first; then, for
 * each connection, its ready exchanges are queried in a separate unit of work. Each exchange is
 * reloaded with its transactions and sent in its own unit of work, which is committed after the
 * send. A failed send is logged and reported to progress, and the loop continues with the next
 * exchange. In background mode, connections whose company does not allow automatic exchange are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using Activity = LANBEREL.Repository.Activities.Activity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Активити для отправки всей готовой к отправке почты компаний
    /// </summary>
    public class SendAllMailActivity : Activity, IForCompanyActivity
    {
        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IPfrActivitiesSet _pfrActivities;
        private IRegisterSessionService _registerSessionService;
        private ILoggerFacade _logger;
        private ICompany _company;
        /// <summary>
        /// Set only by the constructor and false by default. When true, the per-company
        /// CanAutoExchangeMail flag decides whether a connection is handled.
        /// </summary>
        protected bool _isBackground;

        public SendAllMailActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IPfrActivitiesSet pfrActivities, IRegisterSessionService registerSessionService, ILoggerFacade logger, bool isBackground = false)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _pfrActivities = pfrActivities;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _isBackground = isBackground;
        }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ПФР : Отправка почты.", Category.Info, Priority.High);
            List<IConnection> connections = new List<IConnection>();
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
            {
                // Same selection as in ProcessAllMailActivity: without a company, the available
                // connections of non-archive companies; with one, every connection of that
                // company.
                connections =
                    _company.IsNull()
                    ? _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { ForArchiveCompany = false, IsAvailable = true }).ToList()
                    : _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { CompanyIdentifier = _company.Identifier }).ToList();
            }
            
            foreach (IConnection conn in connections.Where(c => c.CanExchangeMail))
            {
                // Example: in background mode, a company with CanAutoExchangeMail false has all
                // its connections skipped, with no progress message for them. Outside background
                // mode the flag is ignored.
                if (_isBackground && !conn.Company.CanAutoExchangeMail)
                {
                    continue;
                }
                List<IDocumentExchange> exchanges = new List<IDocumentExchange>();
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                {
                    var query = new PfrExchangeQueryParam
                    {
                        RelatedConnectionsIdentifiers = new List<String> { conn.Identifier.ToString() },
                        GetReadyToSend = true
                    };
                    // The query asks only for exchanges of this one connection that are ready to
                    // send; the list is read in its own scope and used after that scope closes.
                    exchanges = _dalFacade.Repositories.ExchangeRepository.Query(query).ToList();
                }
                if (exchanges.Any())
                {
                    foreach (IDocumentExchange docExchange in exchanges)
                    {
                        try
                        {
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                            {
                                var inc = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions;
                                // Each exchange is reloaded with its transactions inside the send
                                // scope, so the send activity works on the state loaded there
                                // rather than on the object from the query.
                                var reloaded = _dalFacade.Repositories.ExchangeRepository.Reload(docExchange, inc);
                                // The third argument is passed as false for every exchange sent
                                // here.
                                IActivity sendAct = _pfrActivities.GetSendActivity(reloaded, conn, false);
                                sendAct.Run(progress);
                                scope.Commit();
                            }
                        }
                        catch (Exception exc)
                        {                            
                            _logger.Log(exc.FullMessage(), Category.Exception, Priority.Medium);
                            progress.ReportError(exc);
                        }
                    }
                }
                else
                {
                    // A zero count is reported only for connections with nothing to send; when
                    // exchanges exist, no count message is written here.
                    progress.ReportProgress(String.Format(Text.CountMailToSend, 0));
                }
            }
        }
    }
}
