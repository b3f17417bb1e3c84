/*
 * Implements IMailClient over two WCF proxies from the WCF factory: an info service for checking
 * new mail and a message service for transfers. Proxies are opened lazily when first needed. The
 * message session is authenticated once with the mailbox and the client certificate thumbprint,
 * unless the mode is Emulation. Sending and receiving each run Start, then Send or Receive, then
 * Complete. The middle step stores the MD5 of the whole stream in a field for CompleteTransfer, so
 * the three calls must run in that order on the same instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using TORDALOR.MsgServiceProxy;
using TORDALOR.Net;
using TORDALOR.Utility.Misc;

using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Crypto;

using MsgServiceClient = LANBEREL.InfoServiceProxy.MsgService.MsgServiceClient;
using InfoServiceClient = LANBEREL.InfoServiceProxy.InfoService.InfoServiceClient;
using IMsgService = LANBEREL.InfoServiceProxy.MsgService.IMsgService;
using IInfoService = LANBEREL.InfoServiceProxy.InfoService.IInfoService;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    /// <summary>
    /// Обменник почты 
    /// </summary>
    internal sealed class WcfClient : IMailClient
    {
        private string _host;
        private int _port;
        private string _alternativeHost;
        private int? _alternativePort;
        private string _email;

        private IWCFProxyHelper<MsgServiceClient, IMsgService> _messagesClient;
        private bool _messageClientOpen;
        private IWCFProxyHelper<InfoServiceClient, IInfoService> _infoClient;
        private bool _infoClientOpen;
        private IEdoSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;
        private X509Certificate2 _clientCert;

        /// <summary>
        /// Hash of the last full stream sent or received, passed to CompleteTransfer; only
        /// CompleteReceive clears it afterwards.
        /// </summary>
        private byte[] _lastMD5;
        /// <summary>
        /// False in Emulation mode, which skips authentication and the version and CSP calls
        /// entirely.
        /// </summary>
        private bool _isAuthRequared;
        private bool _isAuthDone;
        /// <summary>
        /// Set by Send when the server no longer knows the transfer, which turns the following
        /// CompleteSend into a no-op.
        /// </summary>
        private bool _alreadySent;

        public WcfClient(
            MailExchangeMode mode,
            string host,
            int port,
            string alternativeHost,
            int? alternativePort,
            string email,
            X509Certificate2 clientCert,
            IEdoSettingsService settingsService,
            IWcfFactory wcfFactory,
            ICryptInfoFactory cryptInfoFactory)
        {
            host.ThrowIfNull();
            email.ThrowIfNull();
            clientCert.ThrowIfNull();
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;

            _host = host;
            _port = port;
            _alternativeHost = alternativeHost;
            _alternativePort = alternativePort;
            _email = email;
            _clientCert = clientCert;
            _isAuthRequared = mode != MailExchangeMode.Emulation;
        }


        #region Отправка

        public long StartSend(long remoteTransferId)
        {
            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            // A nonzero id is returned unchanged so an existing transfer can be resumed; only 0
            // asks the server to create a new one.
            if (remoteTransferId == 0)
            {
                remoteTransferId = _messagesClient.Proxy.CreateTransfer();
            }

            return remoteTransferId;
        }

        public void Send(long remoteTransferId, Stream message)
        {
            message.ThrowIfNull();

            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            try
            {
                // Reset on every Send, so the flag reflects only the most recent transfer.
                _alreadySent = false;
                _messagesClient.Proxy.SetActiveTransfer(remoteTransferId);
            }
            catch(System.ServiceModel.FaultException ex)
            {
                // A fault with this text means the transfer no longer exists on the server. It is
                // treated as already sent and the upload is skipped; any other fault propagates.
                if (ex.Message.StartsWith("Not found Transfer with ID"))
                {
                    // сообщение уже было отправлено ранее
                    _alreadySent = true;
                    return;
                }
                else
                {
                    throw;
                }
            }

            // Resumes an interrupted upload by positioning the stream at the length the server
            // already holds; for example, 4096 bytes stored means sending starts at offset 4096.
            var currentSize = _messagesClient.Proxy.GetMessageLength();
            message.Seek(currentSize, SeekOrigin.Begin);

            _messagesClient.Proxy.SendMessage(message);

            // The hash covers the whole stream from offset 0, not only the part sent in this call.
            ComputeMD5(message);
        }

        public void CompleteSend(long remoteTransferId)
        {
            if (_alreadySent)
                return;

            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            _messagesClient.Proxy.CompleteTransfer(_lastMD5);
        }

        #endregion


        #region Получение

        public bool HaveNewMessages()
        {
            OpenWCFProxies(openInfoService: true, openMessageService: false);
            // Only the info service is used here, with no authentication; the email and the
            // certificate thumbprint identify the mailbox.
            return _infoClient.Proxy.HaveNewMessages(_email, _clientCert.Thumbprint);
        }

        public int GetNewMessagesCount()
        {
            OpenWCFProxies(openInfoService: true, openMessageService: false);
            return _infoClient.Proxy.GetNewMessagesCount(_email, _clientCert.Thumbprint);
        }

        public long[] StartReceive(bool checkHaveNewMessages = true)
        {
            // With checking on and no new mail, an empty array is returned and the message service
            // is not opened.
            if (checkHaveNewMessages && !HaveNewMessages())
            {
                return new long[0];
            }

            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            var msgIDs = _messagesClient.Proxy.GetActiveTransfers(System.ServiceModel.Description.MessageDirection.Output);

            return msgIDs;
        }

        public void Receive(long transferId, Stream message)
        {
            message.ThrowIfNull();

            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            _messagesClient.Proxy.SetActiveTransfer(transferId);

            // The target stream's current length is passed to ReceiveMessage, and the returned
            // stream is copied into the target and disposed afterwards.
            using (var input = _messagesClient.Proxy.ReceiveMessage(message.Length))
            {
                input.StreamCopyTo(message);
            }

            ComputeMD5(message);
        }

        public void CompleteReceive(long transferId)
        {
            OpenWCFProxies(openInfoService: false, openMessageService: true);
            AuthIfRequared();

            _messagesClient.Proxy.CompleteTransfer(_lastMD5);
            // Clearing the hash means a further CompleteReceive without a new Receive sends null.
            _lastMD5 = null;
        }

        #endregion

        #region Утилитные методы

        /// <summary>
        /// Disposes only the proxies that were opened. The client can be reopened afterwards, and
        /// authentication is repeated for the new message session.
        /// </summary>
        public void Close()
        {
            if (_messageClientOpen)
            {
                _messagesClient.Dispose();
                _messagesClient = null;
                _messageClientOpen = false;
                _isAuthDone = false;
            }

            if (_infoClientOpen)
            {
                _infoClient.Dispose();
                _infoClient = null;
                _infoClientOpen = false;
            }
        }


        private void OpenWCFProxies(bool openInfoService, bool openMessageService)
        {
            // Each proxy is created and opened at most once until Close; the open flags, not null
            // checks, decide this.
            if (openMessageService && !_messageClientOpen)
            {
                _messagesClient = _wcfFactory.CreateMsgServiceProxy(_host, _port, _alternativeHost, _alternativePort);
                _messagesClient.Proxy.Open();
                _messageClientOpen = true;
            }

            if (openInfoService && !_infoClientOpen)
            {
                _infoClient = _wcfFactory.CreateInfoServiceProxy(_host, _port, _alternativeHost, _alternativePort);
                _infoClient.Proxy.Open();
                _infoClientOpen = true;
            }
        }

        /// <summary>
        /// Простая аутентификации, если она требуется
        /// </summary>
        private void AuthIfRequared()
        {
            try
            {
                // Every caller opens the message proxy before calling this, because authentication
                // and the version and CSP calls all go through it.
                if (_isAuthRequared && !_isAuthDone)
                {
                    MsgServiceHelper.Authenticate(_messagesClient.Proxy, _email, _clientCert.Thumbprint,
                        _settingsService.EDOServerThumbprint, false);
                    _messagesClient.Proxy.SetClientVersion(LANBEREL.InfoServiceProxy.MsgService.ClientType.Edo,
                        CommonUtil.GetProductVersion());
                    _messagesClient.Proxy.SetCspInfo(_cryptInfoFactory.GetCryptoProviderInfo(_clientCert).ToString());
                    _isAuthDone = true;
                }
            }
            catch (System.ServiceModel.FaultException<LANBEREL.InfoServiceProxy.MsgService.VersionFault> ex)
            {
                // A version fault is rethrown as a plain exception carrying the server's detail
                // message.
                throw new Exception(ex.Detail.Message);
            }
        }

        private void ComputeMD5(Stream message)
        {
            message.ThrowIfNull();

            // Rewinding first makes the hash cover the entire stream, whatever position the caller
            // left it at.
            message.Seek(0, SeekOrigin.Begin);
            MD5CryptoServiceProvider xCryptoMd5Provider = new MD5CryptoServiceProvider();
            _lastMD5 = xCryptoMd5Provider.ComputeHash(message);
        }

        #endregion

        /// <summary>
        /// Disposing only closes the proxies, so the instance can still reopen them if used again.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
