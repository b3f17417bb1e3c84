using System;
using System.Data.SqlTypes;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.MailExchangeLock;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Repository.Enums;
using Text = LANBEREL.Resources.Infrastructure.Text;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    ///     Действие приема сообщений
    /// </summary>
    internal sealed class MailReceiveActivity : LANBEREL.Repository.Activities.Activity, IMailReceiveActivity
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
        ///     Подключение
        /// </summary>
        private IConnection _connection;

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
        ///     Фабрика SOAP-клиентов
        /// </summary>
        private IMailClientFactory _mailClientFactory;

        /// <summary>
        ///     Сервис журналирования сессий работы
        /// </summary>
        private IRegisterSessionService _registerSession;
        
        /// <summary>
        ///     Средство рассылки событий
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Активити обновления сертификата сервера
        /// </summary>
        private IActivity _certicateUpdateActivity;
        #endregion

        #region Конструкторы

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="dalFacade">ФПД</param>
        /// <param name="logger">Логгер</param>
        /// <param name="uowService">Сервис работы с UoW</param>
        /// <param name="mailExchangeLockService">Сервис работы с блокировками</param>
        /// <param name="settings">Сервис доступа к настройкам</param>
        /// <param name="mailClientFactory">Фабрика SOAP-клиентов</param>
        /// <param name="registerSession">Сервис журналирования сессий работы</param>
        /// <param name="eventAggregator">Средство рассылки событий</param>
        /// <param name="certicateUpdateActivity">Активити обновления сертификата сервера</param>
        public MailReceiveActivity(IConnection connection, ITaxDalFacade dalFacade, ILoggerFacade logger, ITaxUoWService uowService
            , IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings
            , IMailClientFactory mailClientFactory, IRegisterSessionService registerSession, IEventAggregator eventAggregator
            , IActivity certicateUpdateActivity)
        {
            // All state is per instance and per connection, and the counters are reset inside
            // InnerRun, so a new instance is created for each run.
            _connection = connection;
            _dalFacade = dalFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _uowService = uowService;
            _logger = logger;
            _mailClientFactory = mailClientFactory;
            _registerSession = registerSession;
            _eventAggregator = eventAggregator;
            _certicateUpdateActivity = certicateUpdateActivity;
        }
        #endregion Конструкторы

        #region Свойства

        /// <summary>
        ///     Действие выполнено
        /// </summary>
        public bool IsExecuted { get; private set; }

        /// <summary>
        ///     Дата начала приема
        /// </summary>
        public DateTime StartDate { get; private set; }

        /// <summary>
        ///     Дата окончания приема
        /// </summary>
        public DateTime EndDate { get; private set; }

        /// <summary>
        ///     Количество полученных сообщений
        /// </summary>
        public int ReceivedCount { get; private set; }

        /// <summary>
        ///     Количество неполученных сообщений
        /// </summary>
        public int NotReceivedCount { get; private set; }

        /// <summary>
        ///     Ошибка выполнения
        /// </summary>
        public Exception Error { get; private set; }

        #endregion

        #region Реализация действия

        /// <summary>
        ///     реализация действия
        /// </summary>
        /// <param name="progress"></param>
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // The identifier is reported before the lock is taken, so it still appears when the
            // connection turns out to be busy.
            progress.ReportProgress(string.Format("Идентификатор: {0}", _connection.Order693Guid));
            // создадим ключ блокировки
            var lockKey = ConnectionMailLockKey.Create(_connection);
            // когда будет получена блокировка по данному подключению, номер квитанции гарантированно
            // не будет сгенерирован для других
            if (!_mailExchangeLockService.GraspLock(LANBEREL.Repository.Enums.ModuleType.Tax, lockKey, 120))
            {
                // The connection is locked elsewhere, so the run returns without throwing. Callers
                // see ReceivedCount and NotReceivedCount still at their initial 0, and IsExecuted
                // stays false.
                progress.ReportProgress(LANBEREL.Resources.Infrastructure.Text.ConnectionInUse);
                return;
            }
            try
            {
                // Represented companies are skipped inside the try block, so the finally still
                // releases the lock that was just taken.
                if (_connection.Company.RepresentedBy != null)
                    return;

                IsExecuted = false;
                StartDate = DateTime.Now;
                // An end date is needed before reception finishes, so it is set to the SQL
                // maximum. ReceiveMessages replaces it with the real time.
                EndDate = SqlDateTime.MaxValue.Value;
                ReceivedCount = 0;
                // Counters are reset here, but NotReceivedCount is not. If there are no new
                // messages it keeps its previous value, which is 0 on a new instance.
                Error = null;

                _logger.Log(string.Format("{0}, {1} : {2}", _connection.Company.CompanyFullName, "ФНС", "Прием почты."),
                    Category.Info, Priority.High);
                
                progress.ReportProgress(Text.ConnectingToServer);

                // A certificate error gets exactly one retry after the server certificates are
                // updated. A second certificate error is rethrown to the outer catch.
                var retry = false;
                do {
                     try{

                         // Прием сообщений
                        ReceiveMessagesIfHasNew(progress, lockKey);
                         // Clears the retry flag after a successful retry so the loop ends.
                         retry = false;
                     } 
                     catch(ServerCertificateErrorException ex)
                         {
                             if (retry) // Второй раз ошибка по сертификату
                                throw ex;
                             _certicateUpdateActivity.Run(progress); // Обновим сертификаты
                             retry = true; // Попытаемся снова
                             Error = null;
                         }
                } while (retry);

                // Сообщим о результатах приема сообщений
                progress.AddAdditionalInformation("MailSendingInfo", ReceivedCount);

                // Raised only on success; an exception skips this and goes through the catch
                // below.
                _eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>()
                    .Publish(new ReceiveMessagesCompleteEventArg()
                    {
                        Company = _connection.Company,
                        ReceivedCount = ReceivedCount
                    });
            }
            catch (Exception ex)
            {
                // The error is reported, logged and stored, then rethrown. The caller must catch
                // it; the lock is still released in the finally.
                progress.ReportError(ex);
                _logger.Log(string.Format("{0}, {1} : {2}", _connection.Company.CompanyFullName, "ФНС", ex.FullMessage()),
                    Category.Exception, Priority.High);
                Error = ex;
                throw;
            }
            finally
            {
                // Set on every path that reaches the try block, including failure and the
                // represented-company early return.
                IsExecuted = true;
                _mailExchangeLockService.ReleaseLock(LANBEREL.Repository.Enums.ModuleType.Tax, lockKey);
            }
        }

        /// <summary>
        ///     Получить сообщения если есть новые
        /// </summary>
        /// <param name="progress">Progress выполнения операции</param>
        /// <param name="lockKey">Ключ блокировки операции приема почты</param>
        private void ReceiveMessagesIfHasNew(LANBEREL.Repository.ProgressReport.IProgressReport progress, ConnectionMailLockKey lockKey)
        {
            // A cheap fail-safe check on its own client runs first, so the receive session is
            // opened only when the server says there is mail.
            if (HasNewMessages())
                ReceiveMessages(progress, lockKey);
            else
                progress.ReportProgress(string.Format(Text.CountMailToReceive, 0));
        }

        /// <summary>
        ///     Получить сообщения
        /// </summary>
        /// <param name="progress">Progress выполнения операции</param>
        /// <param name="lockKey">Ключ блокировки операции приема почты</param>
        private void ReceiveMessages(LANBEREL.Repository.ProgressReport.IProgressReport progress, ConnectionMailLockKey lockKey)
        {
            // Создаем клиента
            using (var client = _mailClientFactory.CreateWcfClient(_connection, MailExchangeMode.Receive))
            {
                // Repositories are taken before the halt check; each message is saved in its own
                // read-write scope below.
                var messageRepository = _dalFacade.Repositories.MessageRepository;
                var documentRepository = _dalFacade.Repositories.DocumentRepository;

                if (IsHalted)
                {
                    progress.ReportProgress(LANBEREL.Resources.Tax.Text.OperationAbort);
                    return;
                }

                try
                {
                    // Получаем список сообщений для приема
                    var messageGuids = client.StartReceive();
                    // Set to the full batch size before any download, then decremented per saved
                    // message, so after a halt or error it holds the number still on the server.
                    NotReceivedCount = messageGuids.Length;
                    progress.ReportProgress(string.Format(Text.CountMailToReceive, NotReceivedCount));
                    progress.ReportProgress(Text.StartMailReceive);

                    // Тупо сохраняем все их
                    for (var index = 0; index < messageGuids.Length; index++)
                    {
                        // A halt between messages stops the loop with no error. Messages already
                        // committed and confirmed stay received.
                        if (IsHalted) return;

                        progress.ReportProgress(string.Format("Получение сообщения {0} из {1}...", index + 1, messageGuids.Length));
                        
                        // One transaction per message, so one failed download leaves the earlier
                        // messages committed.
                        using (var scope = _uowService.GetReadWriteScope(false))
                        {
                            // Создаем сообщение и заполняем все поля
                            var message = messageRepository.CreateNew()
                                .ForConnection(_connection)
                                .Done();

                            // Устанавливаем дату получения
                            message.Date = DateTime.Now;

                            // Направление - входящее сообщение
                            message.Direction = Direction.Incoming;

                            // Сообщение только сгенерлили - статус "Сообщение получено"
                            message.Flags = (int) MessageFlags.Received;

                            // Заставляем пользователя прочитать его
                            message.Viewed = false;
                            
                            // The body streams straight into the entity's content stream. The
                            // lambda lets a halt stop a long download part way through.
                            client.Receive(messageGuids[index], message.Content,
                                () => IsHalted);

                            // Сбрасываем поток
                            message.Content.Position = 0;
                            // Можем сохранить и закрыть транзакцию
                            messageRepository.Save(message);
                            // The commit comes before CompleteReceive. If the confirmation fails,
                            // the message is kept locally and may be offered again by the server,
                            // which is better than losing it.
                            scope.Commit();
                        }
                        
                        // после успешного приема в рамках выполнения транзакции сообщим
                        // серверу, что сообщение можно удалять с сервера
                        client.CompleteReceive(messageGuids[index]);
                        
                        // увеличиваем счетчик полученных сообщений для выдачи сводной информации по
                        // прину почты
                        ReceivedCount++;

                        // уменьшаем счетчик полученных сообщений - в данном случае он будет отображать
                        // количество еще не полученных сообщений
                        NotReceivedCount--;

                        // пропдлим блокировку подключения, так как время, потребовавшееся для приема сообщения могло быть
                        // довольно значительным по сравнению с максимально допустимым временем
                        _mailExchangeLockService.ProlongLock(LANBEREL.Repository.Enums.ModuleType.Tax, lockKey,
                            120);
                    }
                    
                    progress.ReportProgress(Text.EndMailReceive);
                }
                catch (Exception exception)
                {
                    Error = exception;
                    throw;
                }
                finally
                {
                    EndDate = DateTime.Now;

                    // A session is recorded only when something was received or an error occurred;
                    // an empty, error-free run leaves no entry.
                    if (ReceivedCount > 0 || Error != null)
                    {
                        // ЖУРНАЛИРОВАНИЕ
                        var message = Error == null
                                        ? StringFormatExtension.SetParams(LANBEREL.Resources.Tax.Text.MailExchange_MessageReceiveFinished,
                                                                    _connection.Company.TitleWithComment,
                                                                    ReceivedCount)
                                        : string.Format(LANBEREL.Resources.Common.Text.ErrorText, Error.Message);

                        _registerSession.Registrate(StartDate, EndDate,
                            _connection.Company.Identifier, message,
                            LANBEREL.Repository.Enums.ModuleType.Tax, SessionMode.Receive);
                    }
                }
            }
        }

        /// <summary>
        ///     Проверка на наличие новых сообщений
        /// </summary>
        /// <returns>True - есть новые сообщения, False - иначе</returns>
        private bool HasNewMessages()
        {
            // A separate FailSafe client is used for the check; it is closed before the
            // Receive-mode client is created.
            using (var client = _mailClientFactory.CreateWcfClient(_connection, MailExchangeMode.FailSafe))
            {
                var haveNewMessages = client.HaveNewMessages();

                client.Close();

                return haveNewMessages;
            }
        }

        #endregion
    }
}
