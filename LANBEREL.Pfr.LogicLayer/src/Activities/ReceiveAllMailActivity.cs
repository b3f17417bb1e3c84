/*
 * Receives new mail for every mail-capable connection, or only those of one company after
 * ForCompany. InnerRun loads the connections in one scope. For each connection it runs, in its own
 * scope, the receive activity taken from the activity set, sums the received and not-received
 * counts and adds company info to one NewMailCountChangedArg. An error on one connection is
 * reported and the loop moves on, and the event is published once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Получить все новые сообщения с почтового сервера.
    /// </summary>
    /// <remarks>
    /// Получает все неполученные сообщения с почтового сервера
    /// и раскладывает их по папкам (для каждого типа документа одна папка) 
    /// в соответствии с [Выгрузкой ПФР в СЭД (спецификации).doc, таблица 4.1].
    /// </remarks>
    public class ReceiveAllMailActivity : Activity, IMailReceiveForCompanyActivity
    {
        #region поля

        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IPfrActivitiesSet _pfrActivities;
        protected IEventAggregator _eventAggregator;
        private ILoggerFacade _logger;
        /// <summary>
        /// Set by ForCompany; null means all available connections of non-archive companies.
        /// </summary>
        private ICompany _company;
        protected bool _isBackground;

        #endregion

        #region конструктор

        public ReceiveAllMailActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService, 
            IPfrActivitiesSet pfrActivities, IEventAggregator eventAggregator, ILoggerFacade logger, bool isBackground = false)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _pfrActivities = pfrActivities;
            _eventAggregator = eventAggregator;
             _logger = logger;
            _isBackground = isBackground;
        }


        public int ReceivedMessagesCount { get; private set; }

        public int NotReceivedMessagesCount { get; private set; }

        /// <summary>
        /// Call before Run to limit receiving to one company; the value stays for later runs.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        protected override void InnerRun(IProgressReport progress)
        {
            _logger.Log("ПФР : Прием почты.", Category.Info, Priority.High);

            // Reset on each run so repeated runs do not add counts from earlier calls.
            ReceivedMessagesCount = 0;
            NotReceivedMessagesCount = 0;

            // With a company set, the query filters by its identifier only, without the archive
            // and availability filters of the all-companies case.
            List<IConnection> allConnections = new List<IConnection>();

            #region Получение списка подключений

            // ищем все подключения
            using (var scope = _uowService.GetScope())
            {
                // получить подключения
                if (_company.IsNull())
                    allConnections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new PfrConnectionQueryParam
                        {
                            ForArchiveCompany = false,
                            IsAvailable = true
                        }).ToList();
                else
                    allConnections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new PfrConnectionQueryParam
                        {
                            CompanyIdentifier = _company.Identifier
                        }).ToList();
            }

            #endregion

            // заполняем параметры для определения количества сообщений каждой организации
            NewMailCountChangedArg eventMailCount = new NewMailCountChangedArg(ModuleType.Pfr);

            // Connections with CanExchangeMail false are skipped; background runs also skip
            // companies without automatic mail exchange.
            foreach (var connection in allConnections.Where(c => c.CanExchangeMail))
            {
                // если запуск в фоне, проверяем, что у организации включено авто-получение почты
                if (_isBackground && !connection.Company.CanAutoExchangeMail)
                {
                    continue;
                }

                try
                {
                    // Each connection has its own scope, committed inside the callback after the
                    // counts are added, so one connection's failure does not undo another's.
                    using (var scope = _uowService.GetScope())
                    {
                        _pfrActivities.GetReceiveActivity(connection)
                            .IfNotNullExecute(a =>
                                {
                                    a.Run(progress);
                                    // The same connection's NotReceivedMessagesCount is also
                                    // passed to the company info for the tooltip.
                                    ReceivedMessagesCount += a.ReceivedMessagesCount;
                                    NotReceivedMessagesCount += a.NotReceivedMessagesCount;
                                    
                                    // дополняем для отображения в tooltip текстом "У организации {0} появились новые сообщения
                                    eventMailCount.AddInfo(connection.Company,
                                           Resources.Pfr.Text.MsgPFR_HasNewMessages.SetParams(
                                                   connection.Company.TitleWithComment),
                                                a.NotReceivedMessagesCount);

                                    scope.Commit();
                                });
                    }
                }
                catch (Exception e)
                {
                    // при любой ошибке переходим к следующему подключению
                    progress.ReportError(e);
                }
            }

            // Published even when no connection was processed, in which case no AddInfo call was
            // made on the argument.
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(eventMailCount);
        }
    }
}
