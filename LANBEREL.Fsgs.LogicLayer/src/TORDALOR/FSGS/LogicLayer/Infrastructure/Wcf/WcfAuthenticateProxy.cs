/*
 * Wraps a proxy helper for the PFR authenticate info service, which the factory creates, and
 * authenticates it inside the constructor with the client certificate thumbprint and the server
 * certificate stored in settings. Derived clients reach the service only through Client, which
 * throws when no helper exists. Open and Dispose pass through to the channel and helper, and
 * IsOpened records only opens made through Open.
 */
using System;
using System.ServiceModel;
using TORDALOR.InfoServiceProxy;
using TORDALOR.MsgServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService;
using IPFRAuthenticateInfoServiceProxyHelper = TORDALOR.Utility.Misc.IWCFProxyHelper<LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.PFRAuthenticateInfoServiceClient, LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.IPFRAuthenticateInfoService>;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal class WcfAuthenticateProxy
    {
        protected readonly IPFRAuthenticateInfoServiceProxyHelper _client;
        protected IFsgsSettingsService _settings;

        /// <summary>
        /// Authentication happens inside the constructor, so a failed handshake throws here and no
        /// instance is returned.
        /// </summary>
        protected WcfAuthenticateProxy(string host, int port, string authCertThumb,
            IFsgsSettingsService settings, IWcfFactory wcfFactory)
        {
            _client = wcfFactory.CreatePFRAuthenticateInfoServiceProxy(host, port);
            _settings = settings;
            // Read before authenticating because AuthenticateEx needs this stored server
            // certificate.
            var cert = _settings.GetSetting<string>("fsgs:FsgsCertificate");
            // Uses the client certificate thumbprint together with the stored server certificate;
            // the setting must be filled before construction.
            PFRAuthenticateServiceHelper.AuthenticateEx(Client, authCertThumb, cert, true,
                CERepEntityType.FSGS);
            // Reached only when AuthenticateEx returns without throwing, so every constructed
            // instance reports true.
            IsAuthenticated = true;
        }

        public PFRAuthenticateInfoServiceClient Client
        {
            get
            {
                // A missing helper raises an exception naming the field instead of returning null.
                if (_client == null) throw new NullReferenceException("_client");
                return _client.Proxy;
            }
        }

        public void Open()
        {
            Client.Open();
            // Set only after the channel opens without throwing.
            IsOpened = true;
        }

        public bool IsOpened { get; private set; }

        public bool IsAuthenticated { get; private set; }

        public void Dispose()
        {
            // Tolerates a null helper; IsOpened is left as it was.
            if (_client != null) _client.Dispose();
        }
    }
}
