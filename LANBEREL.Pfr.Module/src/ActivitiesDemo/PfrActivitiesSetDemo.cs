using LANBEREL.Pfr.Module.Activities;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Services;

namespace LANBEREL.Pfr.Module.ActivitiesDemo
{
    using LANBEREL.Infrastructure.DAL.Facade;
    using LANBEREL.Infrastructure.DAL.MailLock;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.DAL.SyncBlocking;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Pfr.DAL;
    using LANBEREL.Pfr.DAL.Entities;
    using LANBEREL.Pfr.FormInfrastructure.Forms;
    using LANBEREL.Pfr.FormInfrastructure.Parsing;
    using LANBEREL.Pfr.LogicLayer;
    using LANBEREL.Pfr.LogicLayer.Activities;
    using LANBEREL.Pfr.LogicLayer.Entities;
    using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
    using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
    using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
    using LANBEREL.Pfr.LogicLayer.Mail;
    using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
    using LANBEREL.Pfr.LogicLayer.Services;
    using LANBEREL.Pfr.LogicLayer.StatusUpdater;
    using LANBEREL.Pfr.LogicLayer.Synchronization;
    using LANBEREL.Pfr.LogicLayer.Utility;
    using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Crypto;
    using LANBEREL.Utility.Prism;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
    using LANBEREL.Utility.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using GostCryptography.Services;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Общий класс активностей ЭО ПФР.
    /// </summary>
    public class PfrActivitiesSetDemo : PfrActivitiesSet
    {
        /// <summary>
        /// Сервис работы с статусами.
        /// </summary>
        private IStatusUpdater _statusUpdater;

        /// <summary>
        /// Сервис с настройками модуля.
        /// </summary>
        private IPfrSettingsService _settingSevice;

        /// <summary>
        /// Сервис, производящий сохранение и обновления документов и подключений после приема.
        /// </summary>
        private IUpdateDemoTransactionService<IDocument, IConnection> _updaterDocService;

        /// <summary>
        /// Конструктор класса PfrActivitiesSetDemo.
        /// </summary>
        /// <param name="mailClientFactory">Фабрика классов для работы с почтой.</param>
        /// <param name="dalFacade">Фабада для работы с объектами ДАЛ.</param>
        /// <param name="mailLockService">Сервис для работы блокировками при работе с почтой.</param>
        /// <param name="uowService">Сервис для работы с объектами бизнес-логики.</param>
        /// <param name="transportService">Класс для работы с файлами.</param>
        /// <param name="cryptoService">Сервис для работы с электронной подписью.</param>
        /// <param name="mimeBuilderFactory">Фабрика MIME-сообщений.</param>
        /// <param name="eventAggregator">Класс реализующий отправку\получение сообщений о событиях в модулях системы.</param>
        /// <param name="messagehandleService">Сервис обработки сообщении в почтовом ящике ПФР.</param>
        /// <param name="packValidationService">Сервис валидации пакета документов.</param>
        /// <param name="exchangeBuilderFactory">Фабрика документов по обмену.</param>
        /// <param name="documentCheckService">Сервис проверки документов по обмену.</param>
        /// <param name="parsingSvc">Сервис парсинга электронных документов.</param>
        /// <param name="documentInfoFactory">Сервис создания информации по документу.</param>
        /// <param name="docTransformFactory">Фабрика объектов для преобразования электронных документов.</param>
        /// <param name="appSettingsService">Сервис получения настроек приложений.</param>
        /// <param name="settingSevice">Сервис с настройками модуля.</param>
        /// <param name="statusUpdater">Сервис работы с статусами.</param>
        /// <param name="registerSessionService">Сервис работы с сеансом регистрации подключения к почтовому порталу.</param>
        /// <param name="settingsService">Сервис работы с глобальными настройками.</param>
        /// <param name="logger">Обработчик логирования.</param>
        /// <param name="reportingStatistic">Сервис для работы со статистикой.</param>
        /// <param name="notifierFactory">Фабрика для создания элемента оповещения статус-бара.</param>
        /// <param name="infrastructureActivities">Инфраструктурная фабрика активностей.</param>
        /// <param name="syncService">Сервис для работы с синхронизациями.</param>
        /// <param name="syncLockRepository">Сервис для работы с блокировками на пересинхронизацию.</param>
        /// <param name="wcfFactory">Фабрика прокси-клиентов.</param>
        /// <param name="regionManager">Сервис для работы с регионами модуля.</param>
        /// <param name="statusDetector">Сервис для определения данных статусов по XML документа.</param>
        /// <param name="formRepository">Хранилище электронных форм.</param>
        /// <param name="uowInfrastructureService">Сервис для работы с инфраструктурными объектами бизнес-логики.</param>
        /// <param name="infrastructureDalFacade">Фасад для работы с ДАЛ инфраструктурной части ЭО.</param>
        /// <param name="docSyncFacade">Фасад для получения данных для отправки на сервер по умолчанию.</param>
        /// <param name="updaterDocService">Сервис, производящий сохранение и обновления документов и подключений после приема</param>
        /// <param name="departmentUpdater">Интерфейс сервиса обновления данных подразделений</param>
        /// <param name="checkUpdateCsp">Сервис для проверки необходимости в обновлении провайдера КриптоПро</param>
        /// <param name="cryptInfoFactory">Фабрика объектов CryptInfo</param>
        /// <param name="identityService">Сервис для создания учетных записей доменных пользователей в локальной ОС</param>
        /// <param name="checkNeedRereleaseCertificate">Сервис для проверки необходимости перевыпуска сертификата организации и ответственного лица</param>
        /// <param name="gostCryptoService">ГОСТ сервис шифрования</param>
        /// <param name="hostContentFactory">Интерфейс фабрики контента хостов</param>
        /// <param name="dispatcherService">Диспетчер окна</param>
        /// <param name="userHistoryService">Интерфейс сервиса истории пользователя системы</param>
        /// <param name="certificateInstaller">Интерфейс установщика сертификатов</param>
        public PfrActivitiesSetDemo(IMailClientFactory mailClientFactory, IPfrDalFacade dalFacade, IMailExchangeLockRepository mailLockService,
                                 IPfrUoWService uowService, IPfrTransportService transportService, ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory,
                                 IEventAggregator eventAggregator, IMessageHandleService messagehandleService, IPackValidationService packValidationService, IExchangeBuilderFactory exchangeBuilderFactory,
                                 IDocumentCheckService documentCheckService, IDocumentParsingService parsingSvc, IDocumentInfoFactory documentInfoFactory, IDocumentTransformFactory docTransformFactory, IApplicationSettingsService appSettingsService,
                                 IPfrSettingsService settingSevice, IStatusUpdater statusUpdater,
                                 IRegisterSessionService registerSessionService, IPfrSettingsService settingsService, ILoggerFacade logger, IPfrReportingStatisticRepository reportingStatistic, INotifyIconBuilderFactory notifierFactory, IInfrastructureActivitiesSet infrastructureActivities,
                                 IPfrSyncService syncService, ISyncLockRepository syncLockRepository, IWcfFactory wcfFactory, IRegionManager regionManager, IDocumentStatusDetector statusDetector,
                                 IPfrFormInfoRepository formRepository, IInfrastructureUoWService uowInfrastructureService, IInfrastructureDalFacade infrastructureDalFacade, IDocumentsSyncFacade docSyncFacade,
                                 IUpdateDemoTransactionService<IDocument, IConnection> updaterDocService, IPfrDepartmentUpdater departmentUpdater, ICheckNeedUpdateCsp checkUpdateCsp, ICryptInfoFactory cryptInfoFactory, IWindowsIdentifyService identityService, 
                                 ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IGostCryptoService gostCryptoService,
                                 IHostContentFactory hostContentFactory, IDispatcherService dispatcherService, IUserHistoryService userHistoryService, ICertificateInstaller certificateInstaller) 
            : base(mailClientFactory, dalFacade, mailLockService, uowService, transportService, cryptoService, mimeBuilderFactory, eventAggregator, messagehandleService, packValidationService,
                    exchangeBuilderFactory, documentCheckService, parsingSvc, documentInfoFactory, docTransformFactory, appSettingsService, registerSessionService, settingsService, logger,
                    reportingStatistic, notifierFactory, infrastructureActivities, syncService, syncLockRepository, wcfFactory, regionManager, statusDetector, formRepository, uowInfrastructureService,
                    infrastructureDalFacade, docSyncFacade, departmentUpdater, checkUpdateCsp, cryptInfoFactory, identityService, checkNeedRereleaseCertificate, gostCryptoService, hostContentFactory, dispatcherService, userHistoryService, certificateInstaller)
        {
            // Kept here because the base constructor does not take these three; the overrides
            // below need them.
            _statusUpdater = statusUpdater;
            // settingSevice and settingsService both come in as IPfrSettingsService. Only
            // settingsService goes to the base class; this field keeps the other one.
            _settingSevice = settingSevice;
            _updaterDocService = updaterDocService;
        }

        #region Общее
        /// <summary>
        /// Фабрика экспресс-отправки электронных документов.
        /// На выходе получаем подготовленный UploadToServerActivity.
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override IExpressSendActivity GetExpressSendActivity(IDocumentExchange exchange, IConnection connection)
        {
            // Passes this set to the activity, so the activity can get further activities from
            // this demo set.
            return base.GetExpressSendActivity(exchange, connection);
        }

        /// <summary>
        /// Фабрика получения активности проверки доступности почтового портала
        /// </summary>
        /// <param name="connection">Настройка подключения</param>
        /// <param name="mode">Режим проверки</param>
        /// <param name="needLogCheckNew">Нужно ли записывать статистику по количеству почты на сервере, по умолчанию - true</param>
        /// <returns></returns>
        public override LANBEREL.Repository.Activities.ICheckNewMailActivity GetCheckActivity(IConnection connection, LANBEREL.Infrastructure.Interface.Enums.CheckMailMode mode, bool needLogCheckNew = true)
        {
            // needLogCheckNew defaults to true, so callers that leave it out get the mail count
            // statistics written.
            return new MailCheckActivity(connection, _mailClientFactory, mode, needLogCheckNew);
        }

        /// <summary>
        /// Фабрика получения активности приёма входящих сообщений.
        /// </summary>
        /// <param name="connection">Настройка подключения.</param>
        /// <param name="background"> Флаг фоновой активности.</param>
        /// <returns>Активность MailReceiveActivity.</returns>
        public override IMailReceiveActivity GetReceiveActivity(IConnection connection, bool background = false)
        {

            // Receive and send share the lock service and the demo update service; the background
            // flag is passed on unchanged.
            return new MailReceiveActivity(connection, _dalFacade, _mailLockService, _mailClientFactory, _registerSessionService, _logger, _eventAggregator,
                                       new CompoundActivity(GetUpdatePostServerSettingsActivity(UpdateMode.Update), GetUpdateDepartmentsActivity(UpdateMode.Update)), background);
        }

        /// <summary>
        /// Фабрика получения активности отправки сообщений.
        /// </summary>
        /// <param name="exchange">Тело письма.</param>
        /// <param name="connection">Настройки подключения.</param>
        /// <param name="background">Флаг фоновой активности.</param>
        /// <returns>Активность MailSendActivity.</returns>
        public override IActivity GetSendActivity(IDocumentExchange exchange, IConnection connection, bool background = false)
        {
            return new MailSendActivity(exchange, connection, _dalFacade, _mailLockService, _mailClientFactory, _registerSessionService, _logger,
                new CompoundActivity(GetUpdatePostServerSettingsActivity(UpdateMode.Update), GetUpdateDepartmentsActivity(UpdateMode.Update)), background);
        }

        /// <summary>
        /// Фабрика фоновой активности ЭО ПФР.
        /// </summary>
        /// <returns>Фабрика фоновой активности ЭО ПФР.</returns>
        public override IActivity GetMailBackgroundActivity()
        {
            // Uses the base class _settingsService, while receive and send use _settingSevice;
            // both are IPfrSettingsService instances that may differ.
            return new MailBackgroundActivity(_dalFacade, _uowService, _messagehandleService, this, _settingsService, _eventAggregator, _registerSessionService, _logger, _notifierFactory);
        }

        /// <summary>
        /// Фабрика общей демо-активности для почты(прием+отправка)
        /// </summary>
        /// <returns>активность для ЭО</returns>
        public override IForCompanyActivity GetMailReceiveAndSendActivity()
        {
            // The final false goes to the constructor unnamed; its meaning lives in that activity.
            return new MailReceiveAndSendDemoActivity(_dalFacade, _uowService, _settingSevice, _eventAggregator, this, false);
        }

        /// <summary>
        /// Фабрика кода обновления XML
        /// </summary>
        /// <returns></returns>
        public override IPfrCheckXmlUpdateActivity CheckXmlUpDateActivity(UpdateMode mode)
        {
            return new CheckXmlUpdateDemoActivity(mode);
        }

        /// <summary>
        /// Фабрика кода обновления подразделений
        /// </summary>
        /// <returns></returns>
        public override IUpdateActivity GetUpdateDepartmentsActivity(UpdateMode mode)
        {
            // The departments update returns the certificates demo activity, so in demo mode the
            // departments request of UpdateActivityReqeustEventHandler runs this type.
            return new UpdateCertificatesDemoActivity(mode);
        }

        /// <summary>
        /// Фабрика кода обновления настроек почтового сервера
        /// </summary>
        /// <returns></returns>
        public override IUpdateActivity GetUpdatePostServerSettingsActivity(UpdateMode mode)
        {
            return new UpdatePostServerSettingsDemoActivity(mode);
        }

        public override IExternalMigrationActivity GetExternalMigrationActivity()
        {
            // Migration uses only the logger and the application settings.
            return new PfrExternalMigrationDemoActivity(_logger, _appSettingsService);
        }

        #endregion
    }
}
