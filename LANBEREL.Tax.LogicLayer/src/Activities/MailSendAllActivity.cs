/*
 * Runs a separate MailSendActivity for each connection that can exchange mail. Without a company
 * it uses every available, non-archive connection; after ForCompany it uses only that company's
 * connections. A failure on one connection is caught and recorded in HasErrorsWithSend, so the
 * remaining connections are still processed. When the loop finishes, ReadyToSendChangedEvent is
 * published with a null payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class MailSendAllActivity : Activity, IMailSendForCompanyActivity
    {
        private readonly ILoggerFacade _logger;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IMailExchangeLockRepository _mailExchangeLockService;
        private readonly ITaxSettingsService _settings;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMailClientFactory _mailClientFactory;
        private readonly IRegisterSessionService _registerSessionService;
        private readonly ITaxReportingStatisticRepository _reportingStatisctic;
        /// <summary>
        /// Null selects the connections of all companies. It is set through ForCompany before Run.
        /// </summary>
        private ICompany _company;
        private readonly IApplicationState _appState;
        private readonly IActivity _certUpdateActivity;

        public MailSendAllActivity(ITaxDalFacade dalFacade, ILoggerFacade logger, ITaxUoWService uowService, IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings, IEventAggregator eventAggregator, IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService, ITaxReportingStatisticRepository reportingStatisctic, IApplicationState appState, IActivity certUpdateActivity)
        {
            _dalFacade = dalFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _uowService = uowService;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _mailClientFactory = mailClientFactory;
            _registerSessionService = registerSessionService;
            _reportingStatisctic = reportingStatisctic;
            _appState = appState;
            _certUpdateActivity = certUpdateActivity;
        }

        /// <summary>
        /// Reset at the start of each run's loop, and set true if any connection's send throws.
        /// </summary>
        public bool HasErrorsWithSend { get; private set; }

        #region IMailSendForCompanyActivity Members

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log($"ФНС : Отправка почты.", Category.Info, Priority.High);

            List<IConnection> connections = new List<IConnection>();

            // Connections are materialized with ToList inside the scope, before the scope ends.
            // The company branch does not filter on availability or archive status.
            using (_uowService.GetScope())
            {
                // подключения компании пользователя
                if (_company.IsNull())
                {
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        IsAvailable = true,
                        ForArchiveCompany = false,
                        CanExchangeMail = true
                    }).ToList();
                }
                else
                {
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { _company.Identifier },
                        CanExchangeMail = true
                    }).ToList();
                }
            }

            // проверяем каждое подключение
            HasErrorsWithSend = false;

            foreach (IConnection connection in connections)
            {
                try
                {
                    // Halting returns before the event below is published.
                    if (IsHalted)
                    {
                        return;
                    }

                    // A new activity per connection keeps SentCount, Error and the lock separate,
                    // and each connection registers its own session. No document list is set, so
                    // every pending transfer of the connection is sent.
                    new MailSendActivity(connection, _dalFacade, _logger, _uowService, _mailExchangeLockService, _settings, _mailClientFactory, _registerSessionService, _reportingStatisctic, _appState, _eventAggregator, _certUpdateActivity).Run(progress);
                }
                catch (Exception)
                {
                    // The exception has already been reported and logged inside MailSendActivity.
                    // Here it only marks the run as failed before continuing with the next
                    // connection.
                    HasErrorsWithSend = true;
                }
            }

            // Published after all connections are processed, whether or not any of them failed.
            _eventAggregator.GetEvent<ReadyToSendChangedEvent>().Publish(null);
        }
    }
}
