/*
 * Exchanges messages with the mail server through two lazily created WCF proxies: an info service
 * that checks for new mail and a message service that carries transfers. The message proxy is
 * authenticated once per opened instance. Sending runs StartSend, Send and CompleteSend; receiving
 * runs StartReceive, then Receive and CompleteReceive for each id. Send and Receive leave the
 * stream's MD5 in _lastMD5 for the next Complete call, so work on different transfers must not
 * interleave.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using TORDALOR.MsgServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using MsgServiceClient = LANBEREL.InfoServiceProxy.MsgService.MsgServiceClient;
using InfoServiceClient = LANBEREL.InfoServiceProxy.InfoService.InfoServiceClient;
using IMsgService = LANBEREL.InfoServiceProxy.MsgService.IMsgService;
using IInfoService = LANBEREL.InfoServiceProxy.InfoService.IInfoService;

namespace LANBEREL.Tax.LogicLayer.MailExchange
{
    /// <summary>
    /// Клиент обмена сообщениями через сервис сообщений почтового сервера (WCF). Почтовый ящик -
    /// адрес подключения, аутентификация - сертификатом руководителя.
    /// </summary>
    internal sealed class WcfMailClient : IMailClient
    {
        /// <summary>
        /// Size of the chunks copied from the received data into the caller's stream.
        /// </summary>
        private const int BufferSize = 64 * 1024;

        private readonly IConnection _connection;
        private readonly string _host;
        private readonly int _port;
        private readonly string _alternativeHost;
        private readonly int? _alternativePort;
        private readonly string _serverThumbprint;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        private IWCFProxyHelper<MsgServiceClient, IMsgService> _messagesClient;
        private IWCFProxyHelper<InfoServiceClient, IInfoService> _infoClient;
        private bool _isAuthDone;
        /// <summary>
        /// Set by Send when the server no longer knows the transfer, so that CompleteSend skips
        /// completion.
        /// </summary>
        private bool _alreadySent;
        /// <summary>
        /// MD5 of the whole message from the last Send or Receive, passed to CompleteTransfer.
        /// </summary>
        private byte[] _lastMD5;

        public WcfMailClient(IConnection connection, string host, int port, string alternativeHost, int? alternativePort,
            string serverThumbprint, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
        {
            connection.ThrowIfNull();
            host.ThrowIfNull();
            _connection = connection;
            _host = host;
            _port = port;
            _alternativeHost = alternativeHost;
            _alternativePort = alternativePort;
            _serverThumbprint = serverThumbprint;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        public string DisplayName
        {
            get { return _connection.Email; }
        }

        #region Отправка

        /// <summary>
        /// Ненулевой идентификатор возвращается как есть: начатая ранее передача продолжается.
        /// </summary>
        public long StartSend(long remoteTransferId)
        {
            OpenMessageService();
            if (remoteTransferId == 0)
                remoteTransferId = _messagesClient.Proxy.CreateTransfer();
            return remoteTransferId;
        }

        /// <summary>
        /// Адреса отправителя и получателя задаёт аутентифицированный ящик и само сообщение, сервису
        /// передаётся только содержимое.
        /// </summary>
        public void Send(long remoteTransferId, string from, string to, Stream message)
        {
            message.ThrowIfNull();
            OpenMessageService();

            // Reset on every call so that a flag left by an earlier transfer does not suppress
            // completion of this one.
            _alreadySent = false;
            try
            {
                _messagesClient.Proxy.SetActiveTransfer(remoteTransferId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Сервер не знает передачу: сообщение уже было доставлено ранее.
                if (ex.Message.StartsWith("Not found Transfer with ID"))
                {
                    _alreadySent = true;
                    return;
                }
                throw;
            }

            // Дослать с того места, до которого сервер уже получил сообщение.
            message.Seek(_messagesClient.Proxy.GetMessageLength(), SeekOrigin.Begin);
            _messagesClient.Proxy.SendMessage(message);
            // The hash covers the full stream, not only the part sent now.
            ComputeMD5(message);
        }

        public void CompleteSend(long remoteTransferId)
        {
            if (_alreadySent)
                return;

            OpenMessageService();
            _messagesClient.Proxy.CompleteTransfer(_lastMD5);
        }

        #endregion

        #region Получение

        public bool HaveNewMessages()
        {
            OpenInfoService();
            return _infoClient.Proxy.HaveNewMessages(_connection.Email, _connection.CeoCertificateThumbprint);
        }

        public int GetNewMessagesCount()
        {
            OpenInfoService();
            return _infoClient.Proxy.GetNewMessagesCount(_connection.Email, _connection.CeoCertificateThumbprint);
        }

        public long[] StartReceive()
        {
            // When the info service reports no mail, an empty array is returned without opening
            // the message service. A null server answer also becomes empty.
            if (!HaveNewMessages())
                return new long[0];

            OpenMessageService();
            return _messagesClient.Proxy.GetActiveTransfers(System.ServiceModel.Description.MessageDirection.Output) ?? new long[0];
        }

        /// <summary>
        /// Приём продолжается с текущей длины потока. При досрочном прекращении недополученное
        /// сообщение не считается полученным: выбрасывается OperationCanceledException.
        /// </summary>
        public void Receive(long transferId, Stream message, Func<bool> isHalted)
        {
            message.ThrowIfNull();
            OpenMessageService();

            _messagesClient.Proxy.SetActiveTransfer(transferId);
            // Writing continues at the end of the stream, and data is requested from the current
            // length, so a partly filled stream from an earlier attempt is completed rather than
            // restarted.
            message.Seek(0, SeekOrigin.End);
            using (var input = _messagesClient.Proxy.ReceiveMessage(message.Length))
            {
                var buffer = new byte[BufferSize];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // The check runs after each read and before writing, so a halt discards the
                    // chunk just read and keeps only earlier whole chunks.
                    if (isHalted != null && isHalted())
                        throw new OperationCanceledException("Получение сообщения прервано");
                    message.Write(buffer, 0, read);
                }
            }

            ComputeMD5(message);
        }

        public void CompleteReceive(long transferId)
        {
            OpenMessageService();
            _messagesClient.Proxy.CompleteTransfer(_lastMD5);
            // Cleared so that a later completion cannot reuse this hash.
            _lastMD5 = null;
        }

        #endregion

        public void Close()
        {
            if (_messagesClient != null)
            {
                _messagesClient.Dispose();
                _messagesClient = null;
                // Authentication belongs to the proxy instance, so it is reset together with it
                // and repeated on the next open.
                _isAuthDone = false;
            }

            if (_infoClient != null)
            {
                _infoClient.Dispose();
                _infoClient = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        private void OpenInfoService()
        {
            if (_infoClient != null)
                return;
            _infoClient = _wcfFactory.CreateInfoServiceProxy(_host, _port, _alternativeHost, _alternativePort);
            _infoClient.Proxy.Open();
        }

        /// <summary>
        /// Открыть сервис сообщений и один раз за сеанс пройти аутентификацию.
        /// </summary>
        private void OpenMessageService()
        {
            if (_messagesClient == null)
            {
                _messagesClient = _wcfFactory.CreateMsgServiceProxy(_host, _port, _alternativeHost, _alternativePort);
                _messagesClient.Proxy.Open();
            }

            if (_isAuthDone)
                return;

            try
            {
                // Version faults become a plain exception carrying the server's message; other
                // faults propagate unchanged.
                MsgServiceHelper.Authenticate(_messagesClient.Proxy, _connection.Email, _connection.CeoCertificateThumbprint,
                    _serverThumbprint, false);
            }
            catch (System.ServiceModel.FaultException<LANBEREL.InfoServiceProxy.MsgService.VersionFault> ex)
            {
                throw new Exception(ex.Detail.Message);
            }
            _messagesClient.Proxy.SetClientVersion(LANBEREL.InfoServiceProxy.MsgService.ClientType.FE, CommonUtil.GetProductVersion());
            var certificate = _connection.CeoCertificate;
            if (certificate != null)
                _messagesClient.Proxy.SetCspInfo(_cryptInfoFactory.GetCryptoProviderInfo(certificate).ToString());
            // Set last, so a failure in any earlier step repeats the whole sequence on the next
            // call.
            _isAuthDone = true;
        }

        private void ComputeMD5(Stream message)
        {
            // Rewinds so that the hash covers the whole message. The stream is left positioned at
            // its end.
            message.Seek(0, SeekOrigin.Begin);
            using (var md5 = MD5.Create())
                _lastMD5 = md5.ComputeHash(message);
        }
    }
}
