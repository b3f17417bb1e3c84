/*
 * Builds configured WCF client proxies for a set of remote services, each wrapped in a
 * WCFProxyHelper. Every public method takes one shared lock and reads the endpoint configuration
 * for its service contract, from WCFConfigHelper or from an injected endpoint factory. It then
 * rebuilds the address from the caller's host and port and runs the client through SetupProxy,
 * which applies the proxy-server settings that match the binding type. For the update, message,
 * info and EDO services an alternative host can be given: the primary host is pinged with short
 * timeouts, and on a network failure the proxy is built for the alternative host instead.
 * Successful pings to the message, info and EDO services are remembered per host, port and
 * contract, so the primary is not pinged again within the configured interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using SPS.AbonentRegServiceProxy;
using SPS.Channels;
using TORDALOR.Utility.Misc;
using LANBEREL.DictionaryRepository;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;
using LANBEREL.Resources;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using LANBEREL.TechnicalSupportServiceProxy.TechnicalSupportServiceReference;
using LANBEREL.Utility.Extensions;
using SPSClientServiceProxy.SPSClientServiceReference;
using CERepEntityType = LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType;

namespace LANBEREL.Infrastructure.Interface.Utility
{
    /// <summary>
    /// Фабрика по созданию WCF-клиентов
    /// </summary>
    public sealed class WcfFactory : IWcfFactory
    {
        /// <summary>
        /// Source of every setting the factory reads. The ping timeout and interval are read once
        /// in the constructor. Proxy-server settings are read again on each SetupProxy call, so
        /// each new proxy uses whatever GetSetting returns at that moment.
        /// </summary>
        private IApplicationSettingsService _settings;

        /// <summary>
        /// Функция создания экземпляра <see cref="InfoServiceClient"/> (если не задана, то используется конструктор по утмолчанию)
        /// </summary>
        private ProxyCreateDelegate<InfoServiceClient, IInfoService> _infoProxyFactoryMethod;

        /// <summary>
        /// Функция создания экземпляра <see cref="EDOServiceClient"/> (если не задана, то используется конструктор по утмолчанию)
        /// </summary>
        private ProxyCreateDelegate<EDOServiceClient, IEDOService> _edoProxyFactoryMethod;

        /// <summary>
        /// Функция создания экземпляра <see cref="LANBEREL.InfoServiceProxy.MsgService.MsgServiceClient"/> (если не задана, то используется конструктор по утмолчанию)
        /// </summary>
        private ProxyCreateDelegate<MsgServiceClient, IMsgService> _messageProxyFactoryMethod;

        /// <summary>
        /// Функция создания экземпляра <see cref="ChannelEndpointElement"/> (если не задана, то используются данные из "App.config")
        /// </summary>
        private Func<Type, ChannelEndpointElement> _defaultEndpoinfFactoryMethod;

        /// <summary>
        /// Признак, что для неподдерживаемых привязок требуется проигнорировать установку настроек (по индолчанию выдавать ошибку)
        /// </summary>
        private Boolean _ignoreNotSupportedBinding;

        /// <summary>
        /// Every public create method locks on this object, so proxy creation, pinging and every
        /// access to _lastSuccessPingDates happen one caller at a time. A caller that arrives while
        /// a ping is running waits for it to finish.
        /// </summary>
        private object _lockObject = new object();

        #region [.Ping.]

        /// <summary>
        /// Таймаут Ping-запроса (в секундах)
        /// </summary>
        private int _pingTimeout_Seconds;

        /// <summary>
        /// Периодичность успешных Ping-запросов (в секундах)
        /// </summary>
        private double _pingInterval_Seconds;

        /// <summary>
        /// Даты последних успешных Ping-запросов (ключ - хост + порт + наименование интерфейса сервиса, значение - дата последнего успешного Ping-запроса)
        /// </summary>
        /// <remarks>Дата хранится в локальном времени</remarks>
        private Dictionary<String, DateTime> _lastSuccessPingDates;

        #endregion

        #region [.ctor().]

        /// <summary>
        /// Leaves the three proxy delegates and the endpoint delegate null and the ignore flag
        /// false. Built-in client constructors and configured endpoints are therefore used, and
        /// SetupProxy throws for a binding type it does not handle.
        /// </summary>
        public WcfFactory(IApplicationSettingsService settings)
        {
            _settings = settings;

            // Applied as both OpenTimeout and SendTimeout of a ping proxy; for example, 5 gives
            // the probe five seconds to open and five to send.
            _pingTimeout_Seconds = _settings.GetSetting<Int32>("inf:WCFPingTimeoutSeconds");
            // Window during which a remembered successful ping counts as fresh. With 60, a primary
            // that answered 30 seconds ago is used without pinging, while one that answered 90
            // seconds ago is pinged again.
            _pingInterval_Seconds = _settings.GetSetting<Double>("inf:WCFPingIntervalSeconds");

            // Starts empty. Entries are added or overwritten only after a ping succeeds and are
            // never removed, so a failed ping leaves no trace and the next call pings again.
            _lastSuccessPingDates = new Dictionary<String, DateTime>();
        }

        /// <summary>
        /// Chains to the single-argument constructor first, so the settings and ping values are
        /// loaded before the overrides are stored. Each delegate is tested with IsNull or IsNotNull
        /// at its point of use, and the built-in path is taken when the test shows it is unset.
        /// </summary>
        public WcfFactory(IApplicationSettingsService settings, ProxyCreateDelegate<InfoServiceClient, IInfoService> infoProxyFactoryMethod, ProxyCreateDelegate<EDOServiceClient, IEDOService> edoProxyFactoryMethod, ProxyCreateDelegate<MsgServiceClient, IMsgService> messageProxyFactoryMethod, Func<Type, ChannelEndpointElement> defaultEndpoinfFactoryMethod, Boolean ignoreNotSupportedBinding)
            : this(settings)
        {
            _infoProxyFactoryMethod = infoProxyFactoryMethod;
            _edoProxyFactoryMethod = edoProxyFactoryMethod;
            _messageProxyFactoryMethod = messageProxyFactoryMethod;
            // Used only by the message, info and EDO methods; all other create methods always read
            // their endpoint from WCFConfigHelper.
            _defaultEndpoinfFactoryMethod = defaultEndpoinfFactoryMethod;
            // Read only in the last branch of the SetupProxy dispatcher: when true, a client with
            // an unhandled binding type is returned with no proxy settings applied.
            _ignoreNotSupportedBinding = ignoreNotSupportedBinding;
        }

        #endregion

        #region [.Public methods.]
        
        /// <summary>
        /// Создать прокси-класс для взаимодействия с UpdateService
        /// </summary>
        public IWCFProxyHelper<UpdateServiceClient, IUpdateService> CreateUpdateServiceProxy()
        {
            String host = _settings.GetSetting<String>("inf:UpdateServerHost");
            Int32 port = _settings.GetSetting<Int32>("inf:UpdateServerPort");
            // Unlike the info service, the alternative port here is read as a string, and the
            // overload below checks it for blank text rather than for a value.
            String alternativeHost = _settings.GetSetting<String>("inf:UpdateServerAlternativeHost");
            String alternativePort = _settings.GetSetting<String>("inf:UpdateServerAlternativePort");

            return CreateUpdateServiceProxy(
                host,
                port,
                alternativeHost,
                alternativePort
                );
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с UpdateService
        /// </summary>
        public IWCFProxyHelper<UpdateServiceClient, IUpdateService> CreateUpdateServiceProxy(String host, Int32 port, String alternativeHost, String alternativePort)
        {
            lock (_lockObject)
            {
                // Always the configured endpoint; the injected endpoint delegate and proxy
                // delegates are not consulted for this service.
                var configuration = WCFConfigHelper<IUpdateService>.DefaultClientEndpoint;

                // Start as the primary address and are replaced only in the catch block, so when
                // no ping is attempted, or the ping succeeds, the proxy targets the primary host.
                var _host = host;
                var _port = port.ToString();

                // The primary host is probed only when both an alternative host and an alternative
                // port are given; otherwise no ping is made at all.
                if (!alternativeHost.IsNullEmptyOrWhiteSpace() && !alternativePort.IsNullEmptyOrWhiteSpace())
                {
                    try 
                    {
                        var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                        // The probe client is separate from the returned one and is disposed when
                        // the block ends, including when Ping throws, before the catch block runs.
                        using (var proxy = new WCFProxyHelper<UpdateServiceClient, IUpdateService>(new UpdateServiceClient(configuration.Name, serviceUrl)))
                        {
                            // Proxy-server settings are applied first, so the probe reaches the
                            // host through the same proxy the returned client will use.
                            this.SetupProxy(proxy.Proxy);

                            proxy.Proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                            proxy.Proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                            // This service keeps no ping history, so every call that has an
                            // alternative pings the primary host.
                            proxy.Proxy.Ping();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only timeout, communication and web failures count as the host being
                        // unreachable. Any other exception is rethrown, and no proxy is returned.
                        if (ex is TimeoutException || ex is CommunicationException || ex is System.Net.WebException)
                        {
                            _host = alternativeHost;
                            _port = alternativePort;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Built from _host and _port, so it points at the alternative host only when the
                // ping above failed with one of the network exceptions.
                var mainServiceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, _host, _port, configuration.Address.PathAndQuery);
                
                var result = new WCFProxyHelper<UpdateServiceClient, IUpdateService>(new UpdateServiceClient(configuration.Name, mainServiceUrl));

                // Runs on the returned client too, because the probe's settings were applied to a
                // different client object.
                this.SetupProxy(result.Proxy);

                return result;
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с MsgService
        /// </summary>
        public IWCFProxyHelper<MsgServiceClient, IMsgService> CreateMsgServiceProxy(String host, Int32 port, String alternativeHost, Int32? alternativePort)
        {
            lock (_lockObject)
            {
                // A supplied endpoint delegate is asked for the IMsgService endpoint; otherwise
                // the configured one is used. Either way, only its Name, Address.Scheme and
                // Address.PathAndQuery are read below.
                var configuration = _defaultEndpoinfFactoryMethod.IsNull()
                                        ? WCFConfigHelper<IMsgService>.DefaultClientEndpoint
                                        : _defaultEndpoinfFactoryMethod.Invoke(typeof(IMsgService));

                var _host = host;
                var _port = port.ToString();

                // Fallback needs a non-blank alternative host and an alternative port with a
                // value; otherwise the primary is used without any ping.
                if (!alternativeHost.IsNullEmptyOrWhiteSpace() && alternativePort.HasValue)
                {
                    try
                    {
                        // The key joins the primary host, port and contract name with no
                        // separator; host srv and port 8080 give srv8080IMsgService.
                        var lastSuccessPingKey = _host + _port + "IMsgService";
                        Boolean hasSuccessPing;
                        double secondsFromLastPing;

                        // Fills both values from the cache; when there is no entry, the elapsed
                        // time comes back as double.MaxValue.
                        this.GetPingInfo(lastSuccessPingKey, out hasSuccessPing, out secondsFromLastPing);

                        // Pings when no success is recorded or the last success is older than the
                        // interval. A fresh success skips the probe and keeps the primary host.
                        if (!hasSuccessPing || secondsFromLastPing > _pingInterval_Seconds)
                        {
                            var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);
                            
                            // A supplied factory delegate builds the probe helper from the
                            // endpoint name and URL; otherwise the generated client is built with
                            // the same pair and wrapped.
                            using (var proxy = (_messageProxyFactoryMethod.IsNotNull())
                                                   ? _messageProxyFactoryMethod.Invoke(configuration.Name, serviceUrl) 
                                                   : new WCFProxyHelper<MsgServiceClient, IMsgService>(new MsgServiceClient(configuration.Name, serviceUrl)))
                            {
                                this.SetupProxy(proxy.Proxy);

                                // Only the probe gets the short ping timeouts; the returned client
                                // keeps the timeouts of its own binding.
                                proxy.Proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Ping();
                            }

                            // Reached only when Ping returns normally, so the cache records
                            // successes only, stamped in local time.
                            _lastSuccessPingDates[lastSuccessPingKey] = DateTime.Now;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is TimeoutException || ex is CommunicationException || ex is System.Net.WebException)
                        {
                            _host = alternativeHost;
                            // Value is safe to read here, because entry to this block required
                            // alternativePort.HasValue.
                            _port = alternativePort.Value.ToString();
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Uses the alternative address only after a network failure of the ping, never
                // after a cached success.
                var mainServiceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, _host, _port, configuration.Address.PathAndQuery);
                
                // When a factory delegate is supplied, it runs twice on a call that pings: once
                // for the probe and once for this result.
                var result = (_messageProxyFactoryMethod.IsNotNull())
                                 ? _messageProxyFactoryMethod.Invoke(configuration.Name, mainServiceUrl) 
                                 : new WCFProxyHelper<MsgServiceClient, IMsgService>(new MsgServiceClient(configuration.Name, mainServiceUrl));

                // Applied even to a helper built by the delegate, so proxy settings come from this
                // factory whatever the delegate configured.
                this.SetupProxy(result.Proxy);

                return result;
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с InfrastructureSyncService
        /// </summary>
        public IWCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService> CreateInfrastructureSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Sync and support services have no alternative host or ping: the address comes
                // straight from the arguments and the configured endpoint.
                var configuration = WCFConfigHelper<IInfrastructureSyncWCFService>.DefaultClientEndpoint;

                // Same rebuilding as elsewhere: the configured scheme and path around the given
                // host and port.
                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                // Built as a bare client so SetupProxy can adjust its binding before any channel
                // is opened from it.
                var result = new InfrastructureSyncWCFServiceClient(configuration.Name, serviceUrl);

                this.SetupProxy(result);

                // Wrapping happens only after setup, so callers never see an unconfigured client.
                return new WCFProxyHelper<InfrastructureSyncWCFServiceClient, IInfrastructureSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с EdoSyncService
        /// </summary>
        public IWCFProxyHelper<EdoSyncWCFServiceClient, IEdoSyncWCFService> CreateEdoSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow as the infrastructure sync proxy, for the EDO sync contract.
                var configuration = WCFConfigHelper<IEdoSyncWCFService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new EdoSyncWCFServiceClient(configuration.Name, serviceUrl);

                // Proxy settings must be in place before the caller's first request opens the
                // channel.
                this.SetupProxy(result);

                return new WCFProxyHelper<EdoSyncWCFServiceClient, IEdoSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с TaxSyncService
        /// </summary>
        public IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService> CreateTaxSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the tax sync contract.
                var configuration = WCFConfigHelper<ITaxSyncWCFService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new TaxSyncWCFServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с PfrSyncService
        /// </summary>
        public IWCFProxyHelper<PfrSyncWCFServiceClient, IPfrSyncWCFService> CreatePfrSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the PFR sync contract.
                var configuration = WCFConfigHelper<IPfrSyncWCFService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new PfrSyncWCFServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<PfrSyncWCFServiceClient, IPfrSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с PribevioSyncService
        /// </summary>
        public IWCFProxyHelper<PribevioSyncWCFServiceClient, IPribevioSyncWCFService> CreatePribevioSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the Pribevio sync contract.
                var configuration = WCFConfigHelper<IPribevioSyncWCFService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new PribevioSyncWCFServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<PribevioSyncWCFServiceClient, IPribevioSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с OrgStructureWcfSyncService
        /// </summary>
        public IWCFProxyHelper<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService> CreateOrgStructureSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the organisation-structure sync contract.
                var configuration = WCFConfigHelper<IOrgStructureWcfSyncService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new OrgStructureWcfSyncServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с FsgsSyncService
        /// </summary>
        public IWCFProxyHelper<FsgsSyncWCFServiceClient, IFsgsSyncWCFService> CreateFsgsSyncServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the FSGS sync contract.
                var configuration = WCFConfigHelper<IFsgsSyncWCFService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new FsgsSyncWCFServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<FsgsSyncWCFServiceClient, IFsgsSyncWCFService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с InfoService
        /// </summary>
        public IWCFProxyHelper<InfoServiceClient, IInfoService> CreateInfoServiceProxy()
        {
            String host = _settings.GetSetting<String>("inf:SosServerHost");
            var port = _settings.GetSetting<Int32>("inf:SosServerPort");
            String alternativeHost = _settings.GetSetting<String>("inf:SosServerAlternativeHost");
            // Read as a non-nullable Int32 and passed as Int32?, so from this overload
            // alternativePort always has a value and fallback depends only on the alternative host
            // setting.
            var alternativePort = _settings.GetSetting<Int32>("inf:SosServerAlternativePort");

            return CreateInfoServiceProxy(
                host,
                port,
                alternativeHost,
                alternativePort
                );
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с InfoService
        /// </summary>
        public IWCFProxyHelper<InfoServiceClient, IInfoService> CreateInfoServiceProxy(String host, Int32 port, String alternativeHost, Int32? alternativePort)
        {
            lock (_lockObject)
            {
                // Same endpoint choice as the message service, keyed by the IInfoService contract.
                var configuration = _defaultEndpoinfFactoryMethod.IsNull()
                                        ? WCFConfigHelper<IInfoService>.DefaultClientEndpoint
                                        : _defaultEndpoinfFactoryMethod.Invoke(typeof(IInfoService));

                var _host = host;
                var _port = port.ToString();

                // Also requires the inf:IsCERepMode setting to be false; in that mode the primary
                // host is used with no ping, even when an alternative is configured.
                if (!alternativeHost.IsNullEmptyOrWhiteSpace() && alternativePort.HasValue && !_settings.GetSetting<Boolean>("inf:IsCERepMode"))
                {
                    try 
                    {
                        // The cache key is built like the message one; host srv and port 8080 give
                        // srv8080IInfoService, so entries for different contracts on one host stay
                        // apart.
                        var lastSuccessPingKey = _host + _port + "IInfoService";
                        Boolean hasSuccessPing;
                        double secondsFromLastPing;

                        this.GetPingInfo(lastSuccessPingKey, out hasSuccessPing, out secondsFromLastPing);

                        // A missing entry or one older than _pingInterval_Seconds triggers the
                        // probe.
                        if (!hasSuccessPing || secondsFromLastPing > _pingInterval_Seconds)
                        {
                            var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                            // The info factory delegate, when supplied, builds the probe;
                            // otherwise the generated client is used.
                            using (var proxy = (_infoProxyFactoryMethod.IsNotNull())
                                                   ? _infoProxyFactoryMethod.Invoke(configuration.Name, serviceUrl) 
                                                   : new WCFProxyHelper<InfoServiceClient, IInfoService>(new InfoServiceClient(configuration.Name, serviceUrl)))
                            {
                                this.SetupProxy(proxy.Proxy);

                                proxy.Proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Ping();
                            }

                            // Recorded only after a successful Ping; a failure jumps straight to
                            // the catch block.
                            _lastSuccessPingDates[lastSuccessPingKey] = DateTime.Now;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Non-network exceptions propagate and end the call without a proxy.
                        if (ex is TimeoutException || ex is CommunicationException || ex is System.Net.WebException)
                        {
                            _host = alternativeHost;
                            _port = alternativePort.Value.ToString();
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Points at the alternative host only after a network failure of the probe.
                var mainServiceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, _host, _port, configuration.Address.PathAndQuery);

                // The same delegate, or the default constructor, builds the returned helper from
                // the chosen address.
                var result = (_infoProxyFactoryMethod.IsNotNull())
                                 ? _infoProxyFactoryMethod.Invoke(configuration.Name, mainServiceUrl) 
                                 : new WCFProxyHelper<InfoServiceClient, IInfoService>(new InfoServiceClient(configuration.Name, mainServiceUrl));

                // Gives the returned client its own proxy settings; the probe's settings are not
                // carried over.
                this.SetupProxy(result.Proxy);

                return result;
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с EDOService
        /// </summary>
        public IWCFProxyHelper<EDOServiceClient, IEDOService> CreateEDOServiceProxy(String host, Int32 port, String alternativeHost, Int32? alternativePort)
        {
            lock (_lockObject)
            {
                // Same endpoint choice, keyed by the IEDOService contract.
                var configuration = _defaultEndpoinfFactoryMethod.IsNull()
                                        ? WCFConfigHelper<IEDOService>.DefaultClientEndpoint
                                        : _defaultEndpoinfFactoryMethod.Invoke(typeof(IEDOService));

                var _host = host;
                var _port = port.ToString();

                // Unlike the info service, no CERep-mode setting is checked here.
                if (!alternativeHost.IsNullEmptyOrWhiteSpace() && alternativePort.HasValue)
                {
                    try 
                    {
                        // Cache key for the primary EDO host, port and contract.
                        var lastSuccessPingKey = _host + _port + "IEDOService";
                        Boolean hasSuccessPing;
                        double secondsFromLastPing;

                        this.GetPingInfo(lastSuccessPingKey, out hasSuccessPing, out secondsFromLastPing);

                        // Pings only when there is no success or it is older than the interval.
                        if (!hasSuccessPing || secondsFromLastPing > _pingInterval_Seconds)
                        {
                            var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                            // The EDO factory delegate, when supplied, builds the probe; otherwise
                            // the generated client is used.
                            using (var proxy = (_edoProxyFactoryMethod.IsNotNull())
                                                   ? _edoProxyFactoryMethod.Invoke(configuration.Name, serviceUrl) 
                                                   : new WCFProxyHelper<EDOServiceClient, IEDOService>(new EDOServiceClient(configuration.Name, serviceUrl)))
                            {
                                this.SetupProxy(proxy.Proxy);

                                proxy.Proxy.Endpoint.Binding.OpenTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(_pingTimeout_Seconds);
                                proxy.Proxy.Ping();
                            }

                            // Marks the primary host as reachable until the interval passes.
                            _lastSuccessPingDates[lastSuccessPingKey] = DateTime.Now;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Timeout, communication and web failures switch to the alternative;
                        // anything else propagates.
                        if (ex is TimeoutException || ex is CommunicationException || ex is System.Net.WebException)
                        {
                            _host = alternativeHost;
                            _port = alternativePort.Value.ToString();
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                // Address of the chosen host for the returned client.
                var mainServiceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, _host, _port, configuration.Address.PathAndQuery);

                var result = (_edoProxyFactoryMethod.IsNotNull())
                                 ? _edoProxyFactoryMethod.Invoke(configuration.Name, mainServiceUrl) 
                                 : new WCFProxyHelper<EDOServiceClient, IEDOService>(new EDOServiceClient(configuration.Name, mainServiceUrl));

                // Proxy settings for the returned client.
                this.SetupProxy(result.Proxy);

                return result;
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с AbonentRegService
        /// </summary>
        public IWCFProxyHelper<AbonentRegServiceClient, IAbonentRegService> CreateAbonentRegServiceProxy(String host, Int32 port, String authCertThumbprint, String postServerThumbprint, Boolean buildServerCertChain, CERepEntityType abType)
        {
            lock (_lockObject)
            {
                // No fallback or endpoint delegate; the configured endpoint is used directly.
                var configuration = WCFConfigHelper<IAbonentRegService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new AbonentRegServiceClient(configuration.Name, serviceUrl);

                // SetupProxy runs before AbRegServiceAuthHelper.AuthenticateEx, so both change the
                // same client before it is wrapped.
                this.SetupProxy(result);

                // Receives the client together with the thumbprints, the chain-building flag and
                // the entity type; the client is wrapped only after this call returns.
                AbRegServiceAuthHelper.AuthenticateEx(result, authCertThumbprint, postServerThumbprint, buildServerCertChain, abType);

                return new WCFProxyHelper<AbonentRegServiceClient, IAbonentRegService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с PFRAuthenticateInfoService
        /// </summary>
        public IWCFProxyHelper<PFRAuthenticateInfoServiceClient, IPFRAuthenticateInfoService> CreatePFRAuthenticateInfoServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow as the sync proxies, for the PFR authentication info contract.
                var configuration = WCFConfigHelper<IPFRAuthenticateInfoService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new PFRAuthenticateInfoServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<PFRAuthenticateInfoServiceClient, IPFRAuthenticateInfoService>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с SPSClientService
        /// </summary>
        public IWCFProxyHelper<SPSClientServiceSoapClient, SPSClientServiceSoap> CreateSPSClientServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // The contract here is the SOAP interface SPSClientServiceSoap, and the endpoint
                // is looked up by that type.
                var configuration = WCFConfigHelper<SPSClientServiceSoap>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new SPSClientServiceSoapClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);

                return new WCFProxyHelper<SPSClientServiceSoapClient, SPSClientServiceSoap>(result);
            }
        }

        /// <summary>
        /// Создать прокси-класс для взаимодействия с TechnicalSupportService
        /// </summary>
        public IWCFProxyHelper<TechnicalSupportServiceClient, ITechnicalSupportService> CreateTechnicalSupportServiceProxy(String host, Int32 port)
        {
            lock (_lockObject)
            {
                // Same flow, for the technical support contract.
                var configuration = WCFConfigHelper<ITechnicalSupportService>.DefaultClientEndpoint;

                var serviceUrl = String.Format("{0}://{1}:{2}{3}", configuration.Address.Scheme, host, port, configuration.Address.PathAndQuery);

                var result = new TechnicalSupportServiceClient(configuration.Name, serviceUrl);

                // Applies the proxy settings that match this endpoint's binding.
                this.SetupProxy(result);
                
                return new WCFProxyHelper<TechnicalSupportServiceClient, ITechnicalSupportService>(result);
            }
        }

        #endregion

        #region [.Helper methods.]

        /// <summary>
        /// Настроить параметры использования прокси-сервера для WCF-сервиса
        /// </summary>
        /// <typeparam name="TChannel">Тип сервиса</typeparam>
        /// <param name="client">WCF-клиент</param>
        private void SetupProxy<TChannel>(ClientBase<TChannel> client) where TChannel : class
        {
            // Dispatches on the runtime type of the endpoint binding to the overload that knows
            // where that binding keeps its proxy settings.
            var binding = client.Endpoint.Binding;
            if (binding is BasicHttpBinding)
            {
                this.SetupProxy((BasicHttpBinding)binding, client);
            }
            else if (binding is WSHttpChunkingBinding)
            {
                this.SetupProxy((WSHttpChunkingBinding)binding, client);
            }
            else if (binding is WSHttpBinding)
            {
                this.SetupProxy((WSHttpBinding)binding, client);
            }
            else if (binding is CustomBinding)
            {
                this.SetupProxy((CustomBinding)binding, client);
            }
            else if (!_ignoreNotSupportedBinding)
            {
                // Reached only when the flag is false, which is the default of the single-argument
                // constructor; the calling create method then fails without returning a proxy.
                throw new ArgumentException(String.Format("Binding of type '{0}' is not supported!", binding.GetType()));
            }
        }

        /// <summary>
        /// Настроить параметры использования прокси-сервера для WCF-сервиса
        /// </summary>
        /// <typeparam name="TChannel">Тип сервиса</typeparam>
        /// <param name="binding">Привязка</param>
        /// <param name="client">WCF-клиент</param>
        private void SetupProxy<TChannel>(BasicHttpBinding binding, ClientBase<TChannel> client) where TChannel : class
        {
            // Set for every proxy mode, before the switch.
            binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
            // The integer setting is cast to ProxyUsage; a value that matches no case leaves the
            // proxy fields of the binding untouched.
            var proxyUsage = (ProxyUsage)_settings.GetSetting<Int32>("inf:ProxyUsage");

            switch (proxyUsage)
            {
                case ProxyUsage.NoProxy:
                    binding.UseDefaultWebProxy = false;
                    break;

                case ProxyUsage.UseDefault:
                    binding.UseDefaultWebProxy = true;
                    break;

                case ProxyUsage.UseCustom:
                    binding.UseDefaultWebProxy = false;
                    var proxyHost = _settings.GetSetting<String>("inf:ProxyServerHost");
                    var proxyPort = _settings.GetSetting<Int32>("inf:ProxyServerPort");
                    binding.ProxyAddress = new Uri(String.Format("{0}://{1}:{2}", client.Endpoint.Address.Uri.Scheme, proxyHost, proxyPort));
                    var login = _settings.GetSetting<String>("inf:ProxyServerLogin");
                    // An empty or null login means no proxy credentials; otherwise Basic is used
                    // with the login and password set on the client's credentials.
                    if (String.IsNullOrEmpty(login))
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                    }
                    else
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        client.ClientCredentials.UserName.UserName = login;
                        client.ClientCredentials.UserName.Password = _settings.GetSetting<String>("inf:ProxyServerPass");
                    }
                    break;
            }
        }

        /// <summary>
        /// Настроить параметры использования прокси-сервера для WCF-сервиса
        /// </summary>
        /// <typeparam name="TChannel">Тип сервиса</typeparam>
        /// <param name="binding">Привязка</param>
        /// <param name="client">WCF-клиент</param>
        private void SetupProxy<TChannel>(WSHttpChunkingBinding binding, ClientBase<TChannel> client) where TChannel : class
        {
            // Same three modes as BasicHttpBinding, but proxy authentication is set through
            // ProxyAuthenticationScheme instead of transport security.
            var proxyUsage = (ProxyUsage)_settings.GetSetting<Int32>("inf:ProxyUsage");

            switch (proxyUsage)
            {
                case ProxyUsage.NoProxy:
                    binding.UseDefaultWebProxy = false;
                    break;

                case ProxyUsage.UseDefault:
                    binding.UseDefaultWebProxy = true;
                    break;

                case ProxyUsage.UseCustom:
                    binding.UseDefaultWebProxy = false;
                    var proxyHost = _settings.GetSetting<String>("inf:ProxyServerHost");
                    var proxyPort = _settings.GetSetting<Int32>("inf:ProxyServerPort");
                    binding.ProxyAddress = new Uri(String.Format("{0}://{1}:{2}", client.Endpoint.Address.Uri.Scheme, proxyHost, proxyPort));
                    var login = _settings.GetSetting<String>("inf:ProxyServerLogin");
                    if (String.IsNullOrEmpty(login))
                    {
                        // With no login, the proxy is used anonymously.
                        binding.ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous;
                    }
                    else
                    {
                        binding.ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Basic;
                        client.ClientCredentials.UserName.UserName = login;
                        client.ClientCredentials.UserName.Password = _settings.GetSetting<String>("inf:ProxyServerPass");
                    }
                    break;
            }

            // Applied after the switch, so the largest array length is set for every proxy mode,
            // including unmatched ones.
            binding.MaxArrayLength = Int32.MaxValue;
        }

        /// <summary>
        /// Настроить параметры использования прокси-сервера для WCF-сервиса
        /// </summary>
        /// <typeparam name="TChannel">Тип сервиса</typeparam>
        /// <param name="binding">Привязка</param>
        /// <param name="client">WCF-клиент</param>
        private void SetupProxy<TChannel>(WSHttpBinding binding, ClientBase<TChannel> client) where TChannel : class
        {
            // Same switch as the BasicHttpBinding overload, but the security mode of the binding
            // is left as configured.
            var proxyUsage = (ProxyUsage)_settings.GetSetting<Int32>("inf:ProxyUsage");

            switch (proxyUsage)
            {
                case ProxyUsage.NoProxy:
                    binding.UseDefaultWebProxy = false;
                    break;

                case ProxyUsage.UseDefault:
                    binding.UseDefaultWebProxy = true;
                    break;

                case ProxyUsage.UseCustom:
                    binding.UseDefaultWebProxy = false;
                    var proxyHost = _settings.GetSetting<String>("inf:ProxyServerHost");
                    var proxyPort = _settings.GetSetting<Int32>("inf:ProxyServerPort");
                    // Scheme is taken from the endpoint address, as in the other binding
                    // overloads.
                    binding.ProxyAddress = new Uri(String.Format("{0}://{1}:{2}", client.Endpoint.Address.Uri.Scheme, proxyHost, proxyPort));
                    var login = _settings.GetSetting<String>("inf:ProxyServerLogin");
                    if (String.IsNullOrEmpty(login))
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                    }
                    else
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        client.ClientCredentials.UserName.UserName = login;
                        client.ClientCredentials.UserName.Password = _settings.GetSetting<String>("inf:ProxyServerPass");
                    }
                    break;
            }
        }

        /// <summary>
        /// Настроить параметры использования прокси-сервера для WCF-сервиса
        /// </summary>
        /// <typeparam name="TChannel">Тип сервиса</typeparam>
        /// <param name="binding">Привязка</param>
        /// <param name="client">WCF-клиент</param>
        private void SetupProxy<TChannel>(CustomBinding binding, ClientBase<TChannel> client) where TChannel : class
        {
            var proxyUsage = (ProxyUsage)_settings.GetSetting<Int32>("inf:ProxyUsage");

            // Proxy settings live on each HTTP transport element of a custom binding. The filter
            // also matches HttpsTransportBindingElement, which derives from
            // HttpTransportBindingElement, and a binding with no such element is left unchanged.
            foreach (var element in binding.Elements.OfType<HttpTransportBindingElement>())
            {
                switch (proxyUsage)
                {
                    case ProxyUsage.NoProxy:
                        element.UseDefaultWebProxy = false;
                        break;

                    case ProxyUsage.UseDefault:
                        element.UseDefaultWebProxy = true;
                        break;

                    case ProxyUsage.UseCustom:
                        element.UseDefaultWebProxy = false;
                        var proxyHost = _settings.GetSetting<String>("inf:ProxyServerHost");
                        var proxyPort = _settings.GetSetting<Int32>("inf:ProxyServerPort");
                        element.ProxyAddress = new Uri(String.Format("http://{0}:{1}", proxyHost, proxyPort));
                        var login = _settings.GetSetting<String>("inf:ProxyServerLogin");
                        // With no login, the element's authentication scheme is left as
                        // configured; only a non-empty login switches it to Basic and sets the
                        // credentials.
                        if (!String.IsNullOrEmpty(login))
                        {
                            element.ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Basic;
                            client.ClientCredentials.UserName.UserName = login;
                            client.ClientCredentials.UserName.Password = _settings.GetSetting<String>("inf:ProxyServerPass");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Получить информацию о св-вах последнего успешного Ping-запроса
        /// </summary>
        /// <param name="pingKey">Идентификатор вызова</param>
        /// <param name="hasSuccessPing">Признак, что выполнялись успешные Ping-запросы</param>
        /// <param name="secondsFromLastPing">Кол-во секунд от последнего успешного Ping-запроса</param>
        private void GetPingInfo(String pingKey, out Boolean hasSuccessPing, out double secondsFromLastPing)
        {
            // Must be called under _lockObject, as every caller does, because it reads the shared
            // dictionary.
            DateTime? lastSuccessPingDate = null;

            hasSuccessPing = _lastSuccessPingDates.ContainsKey(pingKey);
            if (hasSuccessPing)
            {
                lastSuccessPingDate = _lastSuccessPingDates[pingKey];
                // Elapsed time is measured in local time, as the cache stores it; an entry written
                // 45 seconds ago gives about 45.
                secondsFromLastPing = (DateTime.Now - lastSuccessPingDate.Value).TotalSeconds;
                return;
            }

            // MaxValue makes any comparison with the interval treat a host that never answered as
            // stale.
            secondsFromLastPing = double.MaxValue;
        }
        #endregion
    }
}
