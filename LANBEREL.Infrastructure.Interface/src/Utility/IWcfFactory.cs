using TORDALOR.Utility.Misc;
using System.ServiceModel;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService;
using SPSClientServiceProxy.SPSClientServiceReference;
using LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference;
using CERepEntityType = LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType;

namespace LANBEREL.Infrastructure.Interface.Utility
{
    /// <summary>
    /// Интерфейс фабрики создания объектов взаимодействия с WCF-сервисами
    /// </summary>
    public interface IWcfFactory
    {        
        #region Создание экземпляров прокси для работы с публичнми  WCF-сервисами

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом обновлений
        /// </summary>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с сервисом обновлений</returns>
        IWCFProxyHelper<UpdateServiceClient, IUpdateService> CreateUpdateServiceProxy();
        
        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом обновлений
        /// </summary>
        /// <param name="host">Адрес сервиса обновлений</param>
        /// <param name="port">Номер порта сервиса обновлений</param>
        /// <param name="alternativeHost">Альтернативный адрес сервиса обновлений</param>
        /// <param name="alternativePort">Альтернативный номер порта сервиса обновлений</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с сервисом обновлений</returns>
        IWCFProxyHelper<UpdateServiceClient, IUpdateService> CreateUpdateServiceProxy(string host, int port, string alternativeHost, string alternativePort);

        ///<summary>
        /// Создание экземпляра прокси для работы с сервисом справочных сообщений
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <param name="alternativeHost">Альтернативный адрес сервиса</param>
        /// <param name="alternativePort">Альтернативный номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<MsgServiceClient, IMsgService> CreateMsgServiceProxy(string host, int port, string alternativeHost, int? alternativePort);

        /// <summary>
        /// Создание экземпляра прокси для работы с информационным сервисом
        /// </summary>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с информационным сервисом</returns>
        IWCFProxyHelper<InfoServiceClient, IInfoService> CreateInfoServiceProxy();

        /// <summary>
        /// Создание экземпляра прокси для работы с информационным сервисом
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <param name="alternativeHost">Альтернативный адрес сервиса</param>
        /// <param name="alternativePort">Альтернативный номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с информационным сервисом</returns>
        IWCFProxyHelper<InfoServiceClient, IInfoService> CreateInfoServiceProxy(string host, int port, string alternativeHost, int? alternativePort);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом обмена документами СЭД
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <param name="alternativeHost">Альтернативный адрес сервиса</param>
        /// <param name="alternativePort">Альтернативный номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<EDOServiceClient, IEDOService> CreateEDOServiceProxy(string host, int port, string alternativeHost, int? alternativePort);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом обмена документами Регистрации
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <param name="authCertThumbprint">Sha-1 отпечаток сертификата клиента</param>
        /// <param name="postServerThumbprint">Sha-1 отпечаток сертификата Post-Сервера</param>
        /// <param name="buildServerCertChain">Признак необходимости проверки цепочки доверия серверного сертификата</param>
        /// <param name="abType">Тип объекта
        ///                         RO - головное отделение
        ///                         FL - филиал
        ///                         AE - страхователь ФСС
        ///                         AW - застрахованное лицо ФСС
        /// </param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<AbonentRegServiceClient, IAbonentRegService> CreateAbonentRegServiceProxy(string host, int port, string authCertThumbprint, string postServerThumbprint, bool buildServerCertChain, CERepEntityType abType);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации ЕДО
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<EdoSyncWCFServiceClient, IEdoSyncWCFService> CreateEdoSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации ФСГС_Статистика
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<FsgsSyncWCFServiceClient, IFsgsSyncWCFService> CreateFsgsSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации ФСС
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<PribevioSyncWCFServiceClient, IPribevioSyncWCFService> CreatePribevioSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации ОСП
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService> CreateOrgStructureSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации Инфраструктура
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService> CreateInfrastructureSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации ПФР
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<PfrSyncWCFServiceClient, IPfrSyncWCFService> CreatePfrSyncServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом синхронизации Налоговой
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService> CreateTaxSyncServiceProxy(string host, int port);
        
        /// <summary>
        /// Создание экземпляра прокси для работы с PFR сервисом.
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<PFRAuthenticateInfoServiceClient, IPFRAuthenticateInfoService> CreatePFRAuthenticateInfoServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом потребителей клиентов СПС
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<SPSClientServiceSoapClient, SPSClientServiceSoap> CreateSPSClientServiceProxy(string host, int port);

        /// <summary>
        /// Создание экземпляра прокси для работы с сервисом технической поддержки
        /// </summary>
        /// <param name="host">Адрес сервиса</param>
        /// <param name="port">Номер порта сервиса</param>
        /// <returns>Экземпляр <see cref="IWCFProxyHelper"/> связанный с экземляляром прокси для работы с конкретным WCF-сервисом</returns>
        IWCFProxyHelper<TechnicalSupportServiceClient, ITechnicalSupportService> CreateTechnicalSupportServiceProxy(string host, int port);
        #endregion
    }

    /// <summary>
    /// Делегат, создающий экземпляр объекта взаимодействия с WCF-сервисом
    /// </summary>
    /// <param name="endpointDefaultName">Имя определяющее контракт (интерфейс) WCF-сервиса</param>
    /// <param name="remoteAddress">Адрес WCF-сервиса</param>
    /// <returns>Экземпляр прокси для работы с WCF-сервИсом</returns>
    public delegate IWCFProxyHelper<TProxy, TChannel> ProxyCreateDelegate<TProxy, TChannel>(string endpointDefaultName, string remoteAddress)
        where TProxy : ClientBase<TChannel>, new()
        where TChannel : class;
}
