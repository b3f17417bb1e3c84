/*
 * Base for message-service clients over WCF. The Client property creates and opens a proxy on
 * first use, from the primary and alternative host and port in settings. Authenticate signs in a
 * connection with its company's CEO certificate thumbprint and the configured client certificate,
 * then reports client version and crypto-provider info before setting IsAuthenticated. Dispose
 * releases the proxy helper if one was made and then calls InnerDispose. The constructor is
 * protected, so only derived classes create instances.
 */
using System;
using System.ServiceModel;
using TORDALOR.Utility.Misc;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Mail.Common
{
    internal class WcfClient : IDisposable
    {
        protected IWCFProxyHelper<MsgServiceClient, IMsgService> _messageClient;
        protected readonly IVariableResources _varRes;
        protected readonly IPribevioSettingsService _settings;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly ICryptInfoFactory _cryptInfoFactory;

        protected WcfClient(IPribevioSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
        {
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        protected MsgServiceClient Client
        {
            get
            {
                // The proxy is built once and reused, and the first read also opens the channel.
                // Constructing the client therefore makes no network call.
                if (_messageClient == null)
                {
                    var primaryHost = _settings.PribevioServerHost;
                    var primaryPort = _settings.PribevioServerPort;
                    var alternativeHost = _settings.PribevioServerAlternativeHost;
                    var alternativePort = _settings.PribevioServerAlternativePort;
                    _messageClient = _wcfFactory.CreateMsgServiceProxy(primaryHost, primaryPort, alternativeHost, alternativePort);
                    _messageClient.Proxy.Open();
                }
                return _messageClient.Proxy;
            }
        }

        public void Authenticate(IConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            // This check runs before any service call, so a missing thumbprint fails without
            // opening the proxy.
            if (connection.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
                throw new ArgumentException("Не найден сертификат руководителя.");

            // The client certificate is looked up from the value of the
            // pribevio:PribevioCertificate setting; a null result aborts with
            // ServerCertificateErrorException.
            var clientCert = _settings.GetSetting<string>("pribevio:PribevioCertificate").FindAnyCertificate();

            if (clientCert == null)
                throw new ServerCertificateErrorException("settings.PostServer.Certificate");

            try
            {
                TORDALOR.MsgServiceProxy.MsgServiceHelper.Authenticate(Client, connection.Email, connection.Company.CeoCertificateThumbprint, clientCert.Thumbprint, true);

                // Version and crypto info are sent only after MsgServiceHelper.Authenticate
                // returns. If any of these calls throws, IsAuthenticated keeps its previous value.
                Client.SetClientVersion(ClientType.Eln, _varRes.ProductVersion);
                Client.SetCspInfo(_cryptInfoFactory.GetCryptoProviderInfo(connection.Company.CeoCertificate).ToString());
                IsAuthenticated = true;
            }
            catch (FaultException<VersionFault> ex)
            {
                // A VersionFault from the service is rethrown as a plain Exception carrying only
                // the fault's message. Other exceptions propagate unchanged.
                throw new Exception(ex.Detail.Message);
            }
        }

        /// <summary>
        /// Nothing in this class sets it back to false, not even Dispose.
        /// </summary>
        public bool IsAuthenticated { get; private set; }

        public void Dispose()
        {
            if (_messageClient != null)
                _messageClient.Dispose();

            InnerDispose();
        }

        /// <summary>
        /// Hook for subclass cleanup, run after the proxy helper is disposed.
        /// </summary>
        protected virtual void InnerDispose() { }
    }
}
