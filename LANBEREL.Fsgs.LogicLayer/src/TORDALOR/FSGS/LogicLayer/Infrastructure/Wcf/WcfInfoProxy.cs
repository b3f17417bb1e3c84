/*
 * Wraps an info-service proxy helper, made by the factory from a primary and an optional
 * alternative endpoint, and exposes its Proxy as Client along with Open and Dispose. WcfInfoClient
 * derives from it and makes its service calls through Client.
 */
using System;
using System.ServiceModel;
using TORDALOR.InfoServiceProxy;
using TORDALOR.MsgServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using IInfoServiceProxyHelper = TORDALOR.Utility.Misc.IWCFProxyHelper<LANBEREL.InfoServiceProxy.InfoService.InfoServiceClient, LANBEREL.InfoServiceProxy.InfoService.IInfoService>;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal class WcfInfoProxy
    {
        private readonly IInfoServiceProxyHelper _client;

        public WcfInfoProxy(string host, int port, string alternativeHost, int? alternativePort,
            IWcfFactory wcfFactory)
        {
            _client = wcfFactory.CreateInfoServiceProxy(host, port, alternativeHost, alternativePort);
        }

        public LANBEREL.InfoServiceProxy.InfoService.InfoServiceClient Client
        {
            get
            {
                // Guards against a factory that returned null, so callers get this exception
                // instead of a failure deeper in the call.
                if (_client == null) throw new NullReferenceException("_client");
                return _client.Proxy;
            }
        }


        public void Open()
        {
            Client.Open();
            // IsOpened becomes true only after Open returns without throwing, and nothing here
            // resets it.
            IsOpened = true;
        }

        public bool IsOpened { get; private set; }

        public void Dispose()
        {
            // Disposal goes to the helper that owns the proxy, not to the bare proxy.
            if (_client != null) _client.Dispose();
        }
    }
}
