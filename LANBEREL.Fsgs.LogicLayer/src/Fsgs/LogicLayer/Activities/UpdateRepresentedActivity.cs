/*
 * Re-registers on the server every FSGS connection that the current company represents. InnerRun
 * takes the company's CEO certificate thumbprint and the stored "fsgs:FsgsCertificate" setting. It
 * then queries, in a ReadCommitted scope, the connections represented for the company and hands
 * each of them to UpdateRepresentedConnection. That method publishes
 * RequestSOSAbonentIdentifierEvent to get the representative's identifier, opens an
 * abonent-registration proxy with the two thumbprints and sends the connection's INN, OKPO,
 * department code and name. A failure is logged and reported for that connection only and is not
 * rethrown, so the remaining connections are still processed.
 */
using System;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.InfoServiceProxy.AbonentRegService;
namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Деятельность обновления представляемых подключений компании, для которой выполняется обновление
    /// </summary>
    public class UpdateRepresentedActivity : ForCompanyActivity
    {
        /// <summary>
        /// Фабрика клиентов служб WCF
        /// </summary>
        private readonly IWcfFactory _wcfFactory;
        /// <summary>
        /// Провайдер к сервису настроек
        /// </summary>
        private readonly IFsgsSettingsService _settingsService;
        /// <summary>
        /// Провайдер к БД ФСГС
        /// </summary>
        private readonly IFsgsUoWService _uowService;
        /// <summary>
        /// Gives access to the connection repository that is queried by the represented company's
        /// identifier.
        /// </summary>
        private readonly IFsgsDalFacade _dalFacade;
        /// <summary>
        /// Сервис записи в лог
        /// </summary>
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Брокер событий
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Инициализирует экземпляр деятельности
        /// </summary>
        /// <param name="wcfFactory">Фабрика клиентов служб WCF</param>
        /// <param name="settingsService">Провайдер к сервису настроек</param>
        /// <param name="uowService">Провайдер к БД ФСГС</param>
        /// <param name="logger">Сервис записи в лог</param>
        /// <param name="eventAggregator">Брокер событий</param>
        public UpdateRepresentedActivity(IWcfFactory wcfFactory, IFsgsSettingsService settingsService,
                                         IFsgsUoWService uowService,
                                         IFsgsDalFacade dalFacade,
                                         ILoggerFacade logger,
                                         IEventAggregator eventAggregator)
        {
            this._wcfFactory = wcfFactory;
            this._settingsService = settingsService;
            this._uowService = uowService;
            this._dalFacade = dalFacade;
            this._logger = logger;
            this._eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Исполняет деятельность
        /// </summary>
        /// <param name="progress">Сервис отчета о ходе выполнения</param>
        protected override void InnerRun(IProgressReport progress)
        {
            // The CEO certificate thumbprint of the company from the base class is passed as the
            // authorization thumbprint for the registration proxy.
            var authCertThumbprint = this._company.CeoCertificateThumbprint;
            // для совместимости с версией 3.3 и ниже:
            var servCertThumbprint = this._settingsService.GetSetting<string>("fsgs:FsgsCertificate");

            // No Commit is called on this scope; the method only reads connections and writes
            // nothing to the local database.
            using (var unitOfWorkScope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
            {
                var connections = this._dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                {
                    RepresentedForCompanyIdentifier = this._company.Identifier
                });

                progress.ReportProgress(string.Format("Обновление подключений ФСГС компании {0}", this._company.CompanyFullName));
                // Exceptions are caught inside UpdateRepresentedConnection, so the loop always
                // continues to the next connection.
                foreach (var connection in connections)
                {
                    this.UpdateRepresentedConnection(connection, this._company, authCertThumbprint, servCertThumbprint, progress);
                }
            }
        }

        /// <summary>
        /// Обновить представляемое подключение
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="representative">Компания-представитель</param>
        /// <param name="authThumb">Отпечаток сертификата для авторизации</param>
        /// <param name="servThumb">Отпечаток сертификата сервера</param>
        /// <param name="progress">Сервис отчета о ходе выполнения</param>
        private void UpdateRepresentedConnection(IConnection connection, LANBEREL.Infrastructure.DAL.Entities.ICompany representative, string authThumb, string servThumb, IProgressReport progress)
        {
            try
            {
                // AbonentIdentifier is read from param after Publish, so the request sends
                // whatever value a subscriber set during publishing.
                var param = new RequestSOSAbonentIdentifierEventArg(representative);
                this._eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(param);
                progress.ReportProgress(string.Format("Обновление зависимого подключения ФСГС {0}", connection.Okpo));
                // A new proxy is created and disposed for every connection; the false flag and
                // FSGSAbonent type are passed through unchanged.
                using (var abonentRegClient = this._wcfFactory.CreateAbonentRegServiceProxy(this._settingsService.ServerHost, this._settingsService.ServerPort, authThumb, servThumb, false, CERepEntityType.FSGSAbonent).Proxy)
                {
                    // connection.Company and connection.Department are dereferenced here; if
                    // either is null the exception is caught below and only that connection is
                    // reported.
                    var regResult = abonentRegClient.RegisterRepresentedFsgsAbonent(new FsgsRepresentedRegData
                    {
                        Inn = connection.Company.InnString,
                        Okpo = connection.Okpo,
                        DepartmentCode = connection.Department.RegNumber,
                        OrgName = connection.Company.Title,
                        RepresentativeIdentifier = param.AbonentIdentifier
                    });
                    // An unsuccessful result is reported and logged at Medium priority but not
                    // thrown, just like an exception.
                    if (regResult.IsSuccess)
                    {
                        progress.ReportProgress(string.Format("Обновление зависимого подключения ФСГС {0} прошло успешно", connection.Okpo));
                    }
                    else
                    {
                        progress.ReportProgress(regResult.ErrorMessage);
                        this._logger.Log(regResult.ErrorMessage, Category.Exception, Priority.Medium);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log gets the FullMessage extension's text while the progress report gets
                // only ex.Message.
                this._logger.Log(string.Format("Произошла ошибка при обновлении зависимого подключения  ФСГС {0} на сервере: {1}", connection.Okpo, ex.FullMessage()), Category.Exception, Priority.Medium);
                progress.ReportError(string.Format("Произошла ошибка при обновлении зависимого подключения  ФСГС {0} на сервере: {1}", connection.Okpo, ex.Message));
            }
        }
    }
}
