using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    ///     Фоновый обмен почты
    /// </summary>
    public class MailBackgroundActivity : LANBEREL.Repository.Activities.Activity
    {
        /// <summary>
        ///     ФПД
        /// </summary>
        protected ITaxDalFacade _dalFacade;

        /// <summary>
        ///     Протоколирование
        /// </summary>
        protected ILoggerFacade _logger;

        /// <summary>
        ///     Сервис работы с юнитами
        /// </summary>
        protected ITaxUoWService _uowService;

        /// <summary>
        ///     Сервис работы с блокировками на Connection
        /// </summary>
        protected IMailExchangeLockRepository _mailExchangeLockService;

        /// <summary>
        ///     Настройки
        /// </summary>
        protected ITaxSettingsService _settings;

        /// <summary>
        ///     Фасад уровня транспорта
        /// </summary>
        protected ITransportLayerFacade _repositoryFacade;

        /// <summary>
        ///     Завершение приема почты
        /// </summary>
        protected CompositePresentationEvent<IConnection> _mailCompleteEvent;

        /// <summary>
        ///     Сервис настроек приложения
        /// </summary>
        protected Infrastructure.DAL.Services.IApplicationSettingsService _settingsService;

        /// <summary>
        ///     Средство рассылки событий
        /// </summary>
        protected IEventAggregator _eventAggregator;

        /// <summary>
        ///     Фабрика создания почтового клиента
        /// </summary>
        protected IMailClientFactory _mailClientFactory;

        /// <summary>
        ///     Регистрация сессий
        /// </summary>
        protected IRegisterSessionService _registerSessionService;

        /// <summary>
        ///     Репозиторий статистики
        /// </summary>
        protected ITaxReportingStatisticRepository _reportingStatisctic;

        /// <summary>
        ///     Фабрика оконечников Notify Icon
        /// </summary>
        protected INotifyIconBuilderFactory _notifierFactory;

        /// <summary>
        ///     Текущее состояние приложения
        /// </summary>
        protected Infrastructure.Interface.Entities.IApplicationState _appState;

        /// <summary>
        ///     Активити обновления сертификатов сервера
        /// </summary>
        protected IActivity _certificateUpdateActivity;

        #region Конструкторы

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="dalFacade"></param>
        /// <param name="repositoryFacade">Фасад уровня транспорта</param>
        /// <param name="logger"></param>
        /// <param name="uowService"> </param>
        /// <param name="mailExchangeLockService"></param>
        /// <param name="settings"></param>
        /// <param name="mailCompleteEvent">Событие завершения приема почты</param>
        /// <param name="settingsService">Сервис работы с настройками</param>
        /// <param name="eventAggregator">Средство рассылки событий</param>
        /// <param name="mailClientFactory">Фабрика создания клиентов почты</param>
        /// <param name="registerSessionService">Сервис регистрации сессий</param>
        /// <param name="reportingStatisctic">Репозиторий статистики</param>
        /// <param name="notifierFactory">Фабрика оконечников Notify Icon</param>
        /// <param name="appState">Текущее состояние приложения</param>
        /// <param name="certificateUpdateActivity">Активити обновления сертификата сервера</param>
        public MailBackgroundActivity(ITaxDalFacade dalFacade, ITransportLayerFacade repositoryFacade, ILoggerFacade logger, ITaxUoWService uowService, IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings, CompositePresentationEvent<IConnection> mailCompleteEvent
            , Infrastructure.DAL.Services.IApplicationSettingsService settingsService, IEventAggregator eventAggregator, IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService
            , ITaxReportingStatisticRepository reportingStatisctic, INotifyIconBuilderFactory notifierFactory, Infrastructure.Interface.Entities.IApplicationState appState
            , IActivity certificateUpdateActivity)
        {
            _dalFacade = dalFacade;
            _logger = logger;
            _uowService = uowService;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _repositoryFacade = repositoryFacade;
            _mailCompleteEvent = mailCompleteEvent;
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            _mailClientFactory = mailClientFactory;
            _registerSessionService = registerSessionService;
            _reportingStatisctic = reportingStatisctic;
            _notifierFactory = notifierFactory;
            _appState = appState;
            _certificateUpdateActivity = certificateUpdateActivity;
        }

        #endregion

        #region Реализация действия

        /// <summary>
        ///     Выполнение действия
        /// </summary>
        /// <param name="progress"></param>
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // Если отключен фоновый обмен почты - выходим
            if (!_settingsService.GetSetting<bool>("inf:AutoCheckMail"))
                return;

            // Totals new messages across all connections. It is filled by ref but never published;
            // subscribers get per-company counts through changeNewMailCountEvent instead.
            var newMailCount = 0;
            // The query result is copied with ToList while the non-transactional scope is open, so
            // the loop below does not read lazily after the scope is disposed.
            IEnumerable<IConnection> connections = null;
            // последовательно должны рассматриваться все
            // подключения почты для данной организации
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Disabled))
                connections = _dalFacade.Repositories.ConnectionRepository.Query(
                                new ConnectionQueryParam()
                                {
                                    ForArchiveCompany = false,
                                    IsAvailable = true,
                                    IsRepresented = false,
                                    CanExchangeMail = true
                                }).ToList();

            // One argument object collects an entry for every connection that does not throw, and
            // it is published once after the loop rather than per connection.
            var changeNewMailCountEvent = new NewMailCountChangedArg(LANBEREL.Repository.Enums.ModuleType.Tax);

            // Connections are handled one after another on this thread. A failure on one is
            // reported and logged, and then the loop goes on to the next.
            foreach (var connection in connections)
                // для каждого из подключений создаем собственый подпроцесс
                // для приема почты, передачи почты и подсчета количества
                // новой полученной почты
                // пока что это операция выполняется в порядке очереди
            {
                // Reset for each connection. If the exchange throws before it is assigned, no
                // notification is shown and no count entry is added for this company.
                var connNewMessagesCount = 0;

                try
                {
                    _logger.Log(string.Format("{0} : {1}", "ФНС",
                        StringFormatExtension.SetParams(Text.BackgroundMailExchangeFor, connection.Company.CompanyFullName)),
                        Category.Info, Priority.High);
                    
                    // если настройками определено, что разрешено автоматически
                    // принимать/отправлять почту для данной организации
                    if (_settingsService.GetSetting<bool>("inf:AutoExchangeMail") && connection.Company.CanAutoExchangeMail)
                    {
                        // Sending runs before receiving, so documents marked for auto-send go out
                        // before the new inbox is counted. Both runs take the same connection lock
                        // inside their own activities.
                        RunAutoSendMessages(progress, connection);
                        RunAutoReceiveMessage(progress, ref newMailCount, connection, ref connNewMessagesCount);
                    }
                    // если не определено автоматическое получение почты, просто посчитаем
                    // количество нового непрочитанного трафика
                    else
                        RunNewMessagesCalculation(progress, ref newMailCount, connection, ref connNewMessagesCount);

                    // Если есть новые сообщения
                    if (connNewMessagesCount > 0)
                        // Уведомим о них
                        _notifierFactory.CreateNotifyBuilder()
                            .Status(NotifyIconStatus.HaveNewMessages)
                            .Company(connection.Company)
                            .Module(LANBEREL.Repository.Enums.ModuleType.Tax)
                            .Message(Text.MsgTAX_HasNewMessages)
                            .Notify();


                    // уведомим подписчиков о количестве новых сообщений
                    changeNewMailCountEvent.AddInfo(connection.Company, Text.MsgTAX_HasNewMessages, connNewMessagesCount);

                    // выдадим событие на завершение приема почты
                    _mailCompleteEvent.Publish(connection);
                }
                catch (Exception ex)
                {
                    // This catch swallows the exception so that the remaining connections still
                    // run. _mailCompleteEvent is not published for a connection that failed.
                    progress.ReportError(ex);
                    _logger.Log(string.Format("{0} : {1}", "ФНС", ex.Message),
                        Category.Exception, Priority.High);
                }

                // кроме отправки сообщений, уведомим систему, что сообщения 
                // готовы к отсылке (если таковые есть)
            }
            // Published once with a null payload after all connections, whether or not anything
            // was sent.
            _eventAggregator.GetEvent<ReadyToSendChangedEvent>().Publish(null);

            // уведомим подписчиков о количестве новых сообщений
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(changeNewMailCountEvent);
        }

        #endregion

        #region Частные методы
        /// <summary>
        ///     Посчитать количество новых сообщений для заданного connection
        /// </summary>
        /// <param name="progress">Progress выполнения операции</param>
        /// <param name="newMailCount">Счетчик новых сообщений</param>
        /// <param name="connection"></param>
        /// <param name="connectionNewMessagesCount">Счетчик новых сообщений для текущего connection</param>
        private void RunNewMessagesCalculation(LANBEREL.Repository.ProgressReport.IProgressReport progress, ref int newMailCount, IConnection connection, ref int connectionNewMessagesCount)
        {
            // ConfigurationCheckForm is required here. In CheckNewMail mode NewMessagesCount stays
            // 0 and no notification would ever be raised.
            var checkMailActivity = new CheckMailActivity(connection, CheckMailMode.CheckCount, _mailClientFactory);
            checkMailActivity.Run(progress);

            // Adds to the running total but overwrites the per-connection counter, because each
            // connection reaches only one of the three Run* methods.
            newMailCount += checkMailActivity.NewMessagesCount;
            connectionNewMessagesCount = checkMailActivity.NewMessagesCount;
        }

        /// <summary>
        ///     Запуск автоматической отправки сообщений
        /// </summary>
        /// <param name="progress">Progress выполнения операции</param>
        /// <param name="connection"></param>
        private void RunAutoSendMessages(LANBEREL.Repository.ProgressReport.IProgressReport progress, IConnection connection)
        {
            // Documents from every matching message go into one batch, which is sent through the
            // single connection passed in.
            IList<IDocument> documents = new List<IDocument>();
            // The flag tuple pairs MessageFlags.WaitingAutoSent with false; the query object
            // decides how that bool is applied. The query is not narrowed to this connection or
            // company.
            var queryParams = new TaxMessageQueryParam
            {
                WithFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.WaitingAutoSent, false)
            };

            // Загружаем все документы помеченные как "Ожидающие автоматической отправки" из репозитория
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Disabled))
                foreach (var message in _dalFacade.Repositories.MessageRepository.Query(queryParams))
                {
                    // Every related document of each message is added, so a message with no
                    // documents adds nothing to the batch.
                    var docQueryParams = new TaxDocumentQueryParam
                    {
                        RelatedWithMessage = message
                    };
                    foreach (var doc in _dalFacade.Repositories.DocumentRepository.Query(docQueryParams))
                        documents.Add(doc);
                }

            // Если есть такие документы
            if (documents.Count <= 0) return;

            // Запускаем активити отправки документов
            var mailSendActivity = new MailSendActivity(connection, _dalFacade, _logger, _uowService,
                _mailExchangeLockService, _settings, _mailClientFactory
                , _registerSessionService, _reportingStatisctic, _appState, _eventAggregator, _certificateUpdateActivity);

            // The documents must be set before Run; otherwise the send activity has nothing to
            // send.
            mailSendActivity.SetDocumentsToSend(documents);
            mailSendActivity.Run(progress);
        }
        
        /// <summary>
        ///     Запуск автоматического приема сообщений
        /// </summary>
        /// <param name="progress">Progress выполнения операции</param>
        /// <param name="newMailCount">Счетчик новых сообщений по всем организациям</param>
        /// <param name="connection"></param>
        /// <param name="connectionNewMessagesCount">Счетчик новых сообщений по текущей орагнизации</param>
        private void RunAutoReceiveMessage(LANBEREL.Repository.ProgressReport.IProgressReport progress, ref int newMailCount, IConnection connection, ref int connectionNewMessagesCount)
        {
            // запустим активити по приему почты
            var mailReceiveActivity = new MailReceiveActivity(connection, _dalFacade
                , _logger, _uowService, _mailExchangeLockService, _settings, _mailClientFactory
                , _registerSessionService, _eventAggregator, _certificateUpdateActivity);

            // The receive activity takes and releases the connection lock itself. If the lock is
            // busy it returns early and both counters stay at 0.
            mailReceiveActivity.Run(progress);
            
            // NotReceivedCount is what is left on the server after this run. For example, 5
            // announced and 3 saved before a halt gives 2, which counts as new mail for the
            // notification.
            newMailCount += mailReceiveActivity.NotReceivedCount;
            connectionNewMessagesCount = mailReceiveActivity.NotReceivedCount;

            // Statistics are skipped when receiving was halted, even if some messages were already
            // saved. MailReceiveAllActivity has no such check.
            if (!mailReceiveActivity.IsHalted)
                for (var i = 0; i < mailReceiveActivity.ReceivedCount; i++)
                _reportingStatisctic.IncrementCounter(
                    connection.Company,
                    null,
                    CounterType.DocumentsReceived);

            // Запустим активити обработки полученных
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Disabled))
            {

                // The processing activity runs even when nothing was received, so earlier
                // unprocessed mail is also handled.
                var processActivity = new MailProcessActivity(_uowService, _repositoryFacade
                    , _dalFacade, _mailExchangeLockService
                    , connection, false, true, _reportingStatisctic
                    , _eventAggregator, _appState, _logger);
                processActivity.Run(progress);

                // The scope is committed only when processing was not halted; otherwise the scope
                // is disposed without a commit.
                if (!processActivity.IsHalted)
                    scope.Commit();
            }
        }

        #endregion
    }
}
