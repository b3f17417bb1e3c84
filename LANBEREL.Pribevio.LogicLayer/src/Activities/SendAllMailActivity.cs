/*
 * Sends every document exchange that is ready to go, one connection at a time. InnerRun first
 * reads the connections in a scope that suppresses transactions. With no company set, it takes all
 * available, non-archive connections that can exchange mail; if ForCompany was called before the
 * run, it takes only that company's connections. For each connection it queries the exchanges
 * ready to send and hands each one to a new MailSendActivity. That activity gets this class's
 * services, the certificate update activity and the same progress report. The company set by
 * ForCompany stays in place for every later run of the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Sends ready exchanges for every eligible connection, or for one company's connections.
	/// </summary>
	public class SendAllMailActivity: LANBEREL.Repository.Activities.Activity, IForCompanyActivity
	{
        /// <summary>
        /// These services are passed unchanged to every MailSendActivity created below. This
        /// activity only uses them itself to read connections and exchanges.
        /// </summary>
        protected readonly IPribevioDalFacade _dalFacade;
        protected readonly IPribevioUoWService _uowService;
		protected readonly IExchangeStatusService _statusService;
		protected readonly IMailClientSet _mailClientsSet;
		protected readonly IPribevioSettingsService _settingsService;
        protected readonly IRegisterSessionService _registerSessionService;
        /// <summary>
        /// Logs the start of each run and is also handed on to each MailSendActivity.
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Null until ForCompany is called. While it is null, InnerRun queries connections of every
        /// company instead of one.
        /// </summary>
        private ICompany _company;
        /// <summary>
        /// Set only through the constructor. When true, connections whose company has
        /// CanAutoExchangeMail turned off are skipped.
        /// </summary>
        protected bool _isBackground;
        /// <summary>
        /// Not run by this class; it is only forwarded to each MailSendActivity it creates.
        /// </summary>
        protected readonly IActivity _serverCertificateUpdateActivity;

		public SendAllMailActivity(
            IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IExchangeStatusService statusService,
            IMailClientSet mailClientsSet, IPribevioSettingsService settingsService,
            IRegisterSessionService registerSessionService, ILoggerFacade logger,
            IActivity serverCertificateUpdateActivity,
            bool isBackground = false)
		{
            _dalFacade = dalFacade;
            _uowService = uowService;
			_statusService = statusService;
			_mailClientsSet = mailClientsSet;
			_settingsService = settingsService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _isBackground = isBackground;
            _serverCertificateUpdateActivity = serverCertificateUpdateActivity;
        }

		/// <summary>
		/// Call this before Run to limit the run to one company. A later call replaces the company,
		/// and nothing resets it to null.
		/// </summary>
		public void ForCompany(ICompany company)
		{
			_company = company;
		}

        #region Overrides of Activity

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ФСС : Отправка почты", Category.Info, Priority.High);
            // The empty list is replaced by the query result inside the scope, so the loop works
            // on a list that is already fully loaded.
            var connections = new List<IConnection>();

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressAll))
            {
                // Unlike the receive path, a company-specific run still requires the connection to
                // be available.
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
                                                                         CanExchangeMail = true,
                                                                         IsAvailable = true
                                                                     }).ToList();
            }
            
            foreach (var connection in connections)
            {
                // Background runs skip companies that have not enabled automatic exchange.
                if( _isBackground && !connection.Company.CanAutoExchangeMail)
                {
                    continue;
                }
                // The list is filled inside the scope below, so its contents stay usable after
                // that scope is disposed.
                List<IDocumentExchange> exchanges = new List<IDocumentExchange>();

                // Exchanges are read in a scope that suppresses transactions. Saves happen later,
                // inside MailSendActivity.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressAll))
                {
                    // Limits the query to this one connection, by its identifier as a string, and
                    // to exchanges flagged ready to send.
                    var param = new PribevioExchangeQueryParam
                                    {
                                        RelatedConnections = new List<string>() { connection.Identifier.ToString() },
                                        GetReadyToSend = true
                                    };
                    exchanges = _dalFacade.Repositories.ExchangeRepository.Query(param)
                        .ToList();
                }
                if (exchanges.Any())
                {
                    foreach (var exchange in exchanges)
                    {
                        // Each exchange runs separately, so one failing exchange does not stop the
                        // others.
                        try
                        {
                            // Each exchange gets a new MailSendActivity that shares this run's
                            // progress report, so its messages and errors appear in the same
                            // report.
                            new MailSendActivity(exchange, _dalFacade, _statusService, _mailClientsSet, 
                                _settingsService, _registerSessionService, _logger, this._serverCertificateUpdateActivity, this._uowService).Run(progress);
                        }
                        catch (Exception ex)
                        {
                            // The error is added to the report and the loop moves on to the next
                            // exchange of the same connection.
                            progress.ReportError(ex);
                        }
                    }
                }
                else
                {
                    // Reports zero for a connection with nothing ready. No session is registered.
                    progress.ReportProgress(String.Format(Text.CountMailToSend, 0));
                }
            }
        }

        #endregion        

    }
}
