/*
 * Base for message-service clients, where the crypt mode chooses the server. ToDepartment reads
 * the fsgs: host, port and certificate settings, and any other mode reads the inf:Sos ones. The
 * proxy is created and opened on first use of MessageClient and kept for the object's lifetime.
 * Authenticate signs in on that proxy with the company's CeoCertificate and then reports the
 * client version and crypto provider info. Dispose releases the proxy and then calls the cleanup
 * hook for derived classes.
 */
using System;
using System.ServiceModel;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.MsgServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Utility.Crypto;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal abstract class WcfMsgClient : IDisposable
    {
        protected readonly IFsgsSettingsService _settingsService;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly CryptMode _cryptMode;
        protected readonly ICryptInfoFactory _cryptInfoFactory;

        /// <summary>
        /// Null until MessageClient is first read; after that it is reused.
        /// </summary>
        protected IWCFProxyHelper<MsgServiceClient, IMsgService> _messageClient;

        protected WcfMsgClient(IFsgsSettingsService settings, IWcfFactory wcfFactory,
            CryptMode cryptMode, ICryptInfoFactory cryptInfoFactory)
        {
            _settingsService = settings;
            _wcfFactory = wcfFactory;
            _cryptMode = cryptMode;
            _cryptInfoFactory = cryptInfoFactory;
        }


        protected MsgServiceClient MessageClient
        {
            get
            {
                // Settings are read only on first access, so an existing client does not pick up
                // later changes to host or port.
                if (_messageClient == null)
                {
                    var server = GetServerAddress();
                    var alternative = GetAlternativeServerAddress();
                    _messageClient = _wcfFactory.CreateMsgServiceProxy(server.Host, server.Port, alternative.Host, alternative.Port);
                    // If Open throws, the field stays assigned and later reads return the same
                    // proxy without calling Open again.
                    _messageClient.Proxy.Open();
                }
                return _messageClient.Proxy;
            }
        }

        /// <summary>
        /// Example: with CryptMode.ToDepartment the pair comes from fsgs:FsgsServerHost and
        /// fsgs:FsgsServerPort; any other mode uses inf:SosServerHost and inf:SosServerPort.
        /// </summary>
        protected (string Host, int Port) GetServerAddress()
        {
            return (
                _settingsService.GetSetting<string>(_cryptMode == CryptMode.ToDepartment ? "fsgs:FsgsServerHost" : "inf:SosServerHost"),
                _settingsService.GetSetting<int>(_cryptMode == CryptMode.ToDepartment ? "fsgs:FsgsServerPort" : "inf:SosServerPort")
                );
        }

        /// <summary>
        /// Uses the same key choice as GetServerAddress with the Alternative variants; the pair
        /// goes to the factory as the alternative endpoint.
        /// </summary>
        protected (string Host, int Port) GetAlternativeServerAddress()
        {
            return (
                _settingsService.GetSetting<string>(_cryptMode == CryptMode.ToDepartment ? "fsgs:FsgsServerAlternativeHost" : "inf:SosServerAlternativeHost"),
                _settingsService.GetSetting<int>(_cryptMode == CryptMode.ToDepartment ? "fsgs:FsgsServerAlternativePort" : "inf:SosServerAlternativePort")
                );
        }

        public void Authenticate(IConnection connection)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            // Checked before any network call, so a connection without a CeoCertificate fails
            // before the proxy is created.
            if (connection.Company.CeoCertificate == null)
                throw new ArgumentException(LANBEREL.Resources.Common.Text.CompanyCertNotFound);
            try
            {
                // The server thumbprint follows the same crypt-mode key choice as the address.
                var cert = _settingsService.GetSetting<string>(_cryptMode == CryptMode.ToDepartment ? "fsgs:FsgsCertificate" : "inf:SosServerThumbprint");
                MsgServiceHelper.Authenticate(MessageClient, connection.Email, connection.Company.CeoCertificate.Thumbprint, cert, true);
                // Version and CSP info are sent only after the helper's authentication returns,
                // and IsAuthenticated becomes true only when all three calls succeed.
                MessageClient.SetClientVersion(ClientType.Fsgs, CommonUtil.GetProductVersion());
                MessageClient.SetCspInfo(_cryptInfoFactory.GetCryptoProviderInfo(connection.Company.CeoCertificate).ToString());
                IsAuthenticated = true;
            }
            catch (FaultException<VersionFault> ex)
            {
                // A VersionFault is rethrown as a plain Exception that carries only the fault's
                // message; other exceptions propagate unchanged.
                throw new Exception(ex.Detail.Message);
            }
        }

        public bool IsAuthenticated { get; private set; }

        public void Dispose()
        {
            // A client whose MessageClient was never read has no proxy to dispose, hence the null
            // check.
            _messageClient?.Dispose();
            InnerDispose();
        }

        /// <summary>
        /// Empty hook for derived classes, called after the proxy is released.
        /// </summary>
        protected virtual void InnerDispose()
        {
        }
    }
}
