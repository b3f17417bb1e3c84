/*
 * Base for the initial authenticate client. At construction it builds an abonent-registration
 * service proxy from the host, the port and the server certificate thumbprint stored under
 * fsgs:FsgsCertificate. It then exposes that proxy as Client, with Open and Dispose.
 */
using System;
using System.ServiceModel;
using TORDALOR.InfoServiceProxy;
using TORDALOR.MsgServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using IAbonentRegServiceProxyHelper = TORDALOR.Utility.Misc.IWCFProxyHelper<LANBEREL.InfoServiceProxy.AbonentRegService.AbonentRegServiceClient, LANBEREL.InfoServiceProxy.AbonentRegService.IAbonentRegService>;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal class WcfInitialAuthenticateProxy
    {
        protected readonly IAbonentRegServiceProxyHelper _client;
        protected IFsgsSettingsService _settings;

        protected WcfInitialAuthenticateProxy(string host, int port, string authCertThumb,
            IFsgsSettingsService settings, IWcfFactory wcfFactory)
        {
            _settings = settings;

            // The thumbprint is read once at construction, so later changes to the setting do not
            // affect this proxy.
            var cert = _settings.GetSetting<string>("fsgs:FsgsCertificate");

            _client = wcfFactory.CreateAbonentRegServiceProxy(host, port,
                null, cert, true, CERepEntityType.Fsgs);

            // IsAuthenticated is true as soon as the proxy is built; no authentication call is
            // made here.
            IsAuthenticated = true;
        }

        public AbonentRegServiceClient Client
        {
            get
            {
                if (_client == null) throw new NullReferenceException("_client");
                return _client.Proxy;
            }
        }

        public void Open()
        {
            // IsOpened is set only if Open returns without throwing.
            Client.Open();
            IsOpened = true;
        }

        public bool IsAuthenticated { get; private set; }

        public bool IsOpened { get; private set; }

        public void Dispose()
        {
            if (_client != null) _client.Dispose();
        }
    }
}
