using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Misc;
using Text = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    ///     Прием почты для фирмы
    /// </summary>
    public sealed class MailReceiveAllActivity : LANBEREL.Repository.Activities.Activity, IMailReceiveForCompanyActivity
    {
        #region Члены

        /// <summary>
        ///     Логгер
        /// </summary>
        private ILoggerFacade _logger;

        /// <summary>
        ///     Сервис работы с UoW
        /// </summary>
        private ITaxUoWService _uowService;

        /// <summary>
        ///     ФПД
        /// </summary>
        private ITaxDalFacade _dalFacade;

        /// <summary>
        ///     Сервис работы с блокировками
        /// </summary>
        private IMailExchangeLockRepository _mailExchangeLockService;

        /// <summary>
        ///     Сервис доступа к настройкам
        /// </summary>
        private ITaxSettingsService _settings;

        /// <summary>
        ///     Средство рассылки событий
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        ///     Фабрика SOAP-клиентов
        /// </summary>
        private IMailClientFactory _mailClientFactory;

        /// <summary>
        ///     Сервис журналирования сессий работы
        /// </summary>
        private IRegisterSessionService _registerSessionService;

        /// <summary>
        ///     Активити обновления сертификата сервера
        /// </summary>
        private IActivity _certUpdateActivity;

        /// <summary>
        ///     Репозиторий статистики
        /// </summary>
        private ITaxReportingStatisticRepository _reportingStatisctic;

        /// <summary>
        ///     Организация, для которой выполняется операция
        /// </summary>
        private ICompany _company;

        #endregion

        #region Конструкторы

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="dalFacade">ФПД</param>
        /// <param name="logger">Логгер</param>
        /// <param name="uowService">Сервис работы с UoW</param>
        /// <param name="mailExchangeLockService">Сервис работы с блокировками</param>
        /// <param name="settings">Сервис доступа к настройкам</param>
        /// <param name="eventAggregator">Средство рассылки событий</param>
        /// <param name="mailClientFactory">Фабрика SOAP-клиентов</param>
        /// <param name="registerSessionService">Сервис журналирования сессий работы</param>
        /// <param name="certUpdateActivity">Обновление сертификата и ключей</param>
        /// <param name="reportingStatisctic">Репозиторий статистики</param>
        public MailReceiveAllActivity(ITaxDalFacade dalFacade, ILoggerFacade logger, ITaxUoWService uowService
            , IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings
            , IEventAggregator eventAggregator, IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService
            , IActivity certUpdateActivity, ITaxReportingStatisticRepository reportingStatisctic)
        {
            _dalFacade = dalFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _uowService = uowService;
            _logger = logger;
            _eventAggregator = eventAggregator;
            _mailClientFactory = mailClientFactory;
            _registerSessionService = registerSessionService;
            _certUpdateActivity = certUpdateActivity;
            _reportingStatisctic = reportingStatisctic;
        }

        #endregion Конструкторы

        #region Реализация действия

        /// <summary>
        ///     Установить организацию, для которой выполняется действие
        /// </summary>
        /// <param name="company">Организация, для которой выполняется действие</param>
        public void ForCompany(ICompany company)
        {
            // Null means all companies. Otherwise the company, or the company it is represented
            // by, selects the connections.
            _company = company;
        }

        /// <summary>
        ///     Количество полученных сообщений
        /// </summary>
        public int ReceivedCount { get; private set; }

        /// <summary>
        ///     Количество неполученных сообщений
        /// </summary>
        public int NotReceivedCount { get; private set; }

        /// <summary>
        ///     реализация действия
        /// </summary>
        /// <param name="progress"></param>
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // Counters are reset per run below, so the same instance can be run again.
            _logger.Log("ФНС : Прием почты.", Category.Info, Priority.High);

            var connections = new List<IConnection>();
            var changeNewMailCountEvent = new NewMailCountChangedArg(LANBEREL.Repository.Enums.ModuleType.Tax);
            
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Disabled))
            {
                // если работа выполняется в режиме множественной подачи почты
                // набор данных должен рассматриваться для всех активных self-подключений
                if (_company.IsNull())
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                                                                                 {
                                                                                    ForArchiveCompany = false,
                                                                                    IsAvailable = true,
                                                                                    IsRepresented = false,
                                                                                 }).ToList();
                else
                    // если работа выполняется для конкретной организации, нужно получить все 
                    // (в том числе и отключенные) подключения по почте для данной организации
                    // здесь важно получить все, в том числе и отключенные self-подключения
                    // поэтому используется именно RepresentedBy
                    // чтобы убедиться, что мы рассматриваем все self-connections организации
                    // даже если был производен запрос для уполномочной организации
                    //
                    // пример
                    // user хочет получить почту по ПФ, где он указан уполномоченным представителем
                    // receive почты идет именно для организации ПФ, организации user, но не для
                    // организации где он является уполномоченным представителем и в таблице connection
                    // организации, от лица которой идет взаимодействие, получается не из свойства company,
                    // а из представленного RepresentedBy
                    // таким образом, нам получить все self-подключения не для компании, для которой мы запрашиваем
                    // а для репрезентативной, и рассматривать именно только подключения по этой организации
                {
                    // A represented company is resolved to its representative, so mail is received
                    // on the representative's own connections.
                    var connParams = new ConnectionQueryParam
                    {
                        CompanyIdentifiers = new[] { (_company.RepresentedBy.IsNull() ? _company.Identifier : _company.RepresentedBy.Identifier) }
                    };

                    // This query has no availability filter, so disabled connections come back
                    // too; only CanExchangeMail filters them below.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(connParams).ToList();
                }
            }

            ReceivedCount = 0;
            NotReceivedCount = 0;
            foreach (
                var connection in connections.Where(conn => conn.CanExchangeMail))
            {
                // Each connection's failure is swallowed so the rest still run. The failed
                // connection adds nothing to the totals or to the event.
                try
                {
                    // запустим активити по приему почты
                    var mailReceiveActivity = new MailReceiveActivity(connection, _dalFacade
                        , _logger, _uowService, _mailExchangeLockService, _settings, _mailClientFactory
                        , _registerSessionService, _eventAggregator, _certUpdateActivity);
                    mailReceiveActivity.Run(progress);

                    ReceivedCount += mailReceiveActivity.ReceivedCount;
                    
                    // For a connection whose lock was busy, this adds 0 rather than the true
                    // number of waiting messages.
                    NotReceivedCount += mailReceiveActivity.NotReceivedCount;
                    changeNewMailCountEvent.AddInfo(connection.Company, 
                        StringFormatExtension.SetParams(LANBEREL.Resources.Tax.Text.MsgTAX_HasNewMessages, connection.Company.TitleWithComment),  
                        mailReceiveActivity.NotReceivedCount);

                    // One statistics increment per received message, counted even if receiving was
                    // halted part way through.
                    for (var i = 0; i < mailReceiveActivity.ReceivedCount; i++)
                        _reportingStatisctic.IncrementCounter(
                            connection.Company,
                            null,
                            Tax.Repository.Enums.CounterType.DocumentsReceived);
                }
                catch (Exception)
                {
                    // Nothing to do
                }
            }

            // уведомим подписчиков о количестве новых сообщений
            _eventAggregator.GetEvent<NewMailCountChangedEvent>()
                .Publish(changeNewMailCountEvent);

        }

        #endregion
    }
}
