/*
 * Receives mail over WCF. Transfer listing, selection and download go through the inherited
 * Client, while new-message checks go to a separate info-service proxy created on first use.
 * ReceiveMessage copies the server's payload, starting at a given offset, into the caller's
 * stream. It then hashes the whole stream with MD5 and completes the transfer with that hash. The
 * info proxy is this class's own resource and is released in InnerDispose.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using LANBEREL.Pribevio.LogicLayer.Mail.Common;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Mail
{
    internal class WcfReceiveMailClient: WcfClient, IReceiveMailClient
    {
        #region private

        // Host и Port Info сервиса всегда указываются в Настройках.
        private TORDALOR.Utility.Misc.IWCFProxyHelper<InfoServiceClient, IInfoService> _infoClient;

        #endregion        
        
        public WcfReceiveMailClient(IPribevioSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
            : base(settings, varRes, wcfFactory, cryptInfoFactory)
        {
        }

        #region properties

        /// <summary>
        /// The proxy is built from the settings' primary and alternative host and port on first
        /// access and opened at once. Later accesses reuse the same opened proxy.
        /// </summary>
        protected InfoServiceClient InfoClient
        {
            get
            {
                // Создаем proxy
                if (_infoClient == null)
                {
                    // Хосты и порты из настроек:
                    string serverHost = _settings.PribevioServerHost;
                    int serverPort = _settings.PribevioServerPort;

                    string serverAlternativeHost = _settings.PribevioServerAlternativeHost;
                    var  serverAlternativePort = _settings.PribevioServerAlternativePort;

                    _infoClient = _wcfFactory.CreateInfoServiceProxy(serverHost, serverPort, serverAlternativeHost, serverAlternativePort);
                    _infoClient.Proxy.Open();
                }

                // Only the inner proxy is exposed; the wrapper stays in _infoClient so
                // InnerDispose can release it.
                return _infoClient.Proxy;
            }
        }

        #endregion
        #region interface implementation        

        public bool HaveNewMessages(string email, string thumbprint)
        {
            return InfoClient.HaveNewMessages(email, thumbprint);
        }

        public int GetNewMessagesCount(string email, string thumbprint)
        {
            return InfoClient.GetNewMessagesCount(email, thumbprint);
        }
        #endregion

        #region IReceiveMailClient

        public bool SupportsDownload
        {
            get { return true; }
        }

        public void SetTransfer(long transferId)
        {
            Client.SetActiveTransfer(transferId);
        }

        public long[] GetTransfers()
        {
            // Requests active transfers in the Output direction.
            return Client.GetActiveTransfers(System.ServiceModel.Description.MessageDirection.Output);
        }

        public void ReceiveMessage(Stream data, long offset)
        {
            // Negative offsets are clamped to zero, so -5 becomes 0 and 1024 stays 1024.
            offset = offset > 0 ? offset : 0;

            using (Stream payload = Client.ReceiveMessage(offset))
            {
                payload.StreamCopyTo(data);
            }

            // The copy leaves the stream at its end, so it is rewound before hashing. Without this
            // the hash would cover no bytes. The hash spans everything in the stream from position
            // 0, including any bytes the caller already held before this call.
            data.Position = 0;
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(data);
            Client.CompleteTransfer(hash);
        }

        /// <summary>
        /// Releases only the info-service wrapper, and only if InfoClient was ever used.
        /// </summary>
        protected override void InnerDispose()
        {
            if (_infoClient != null)
            {
                _infoClient.Dispose();
            }
        }

        #endregion
    }
}
