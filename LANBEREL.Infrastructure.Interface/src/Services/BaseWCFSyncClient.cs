/*
 * Base for WCF clients that creates and opens a proxy as soon as it is constructed and sends
 * stream content through a caller-supplied action. The proxy factory is kept alongside the created
 * client.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public abstract class BaseWCFSyncClient<TProxy, TChannel> 
        where TProxy : ClientBase<TChannel>, new()
        where TChannel : class
    {
        #region Protected Fields
        protected Func<IWCFProxyHelper<TProxy, TChannel>> _wcfProxyAccessor; 
        protected IWCFProxyHelper<TProxy, TChannel> _wcfClient;
        protected X509Certificate2 _selfCert;
        protected Version _clientVersion;

        #endregion

        #region Constants

        private const int _receiveChunkSizeInBytes = 4096*1024;

        #endregion

        public BaseWCFSyncClient(Func<IWCFProxyHelper<TProxy, TChannel>> wcfProxyAccessor, X509Certificate2 selfCertificate, Version clientVersion)
        {
            _selfCert = selfCertificate;
            _clientVersion = clientVersion;

            _wcfProxyAccessor = wcfProxyAccessor;
            _wcfClient = wcfProxyAccessor();

            // Opening happens in the constructor, so a failed open makes construction itself
            // throw.
            _wcfClient.Proxy.Open();
        }

        #region Protected methods

        protected virtual void SendContent(Stream content, Action<byte[]> actionSend, Func<bool> isHalted)
        {
            // The stream is rewound, so it must be seekable and is always sent from its start.
            // Content shorter than the chunk size goes out in one call. Longer content is sent
            // chunk by chunk until the end, or until isHalted returns true; isHalted is checked
            // after each chunk, so at least one chunk is sent. For example, 10 MB of content is
            // sent as 4, 4 and 2 MB.
            content.Position = 0;

            if (content.Length < _receiveChunkSizeInBytes)
                actionSend(content.ReadAllBytes());
            else
                do
                {
                    // Each chunk is read into a 4 MB buffer, which is trimmed to the bytes actually
                    // read before it is sent.
                    var buff = new byte[_receiveChunkSizeInBytes];
                    var read = content.Read(buff, 0, _receiveChunkSizeInBytes);
                    if (read < _receiveChunkSizeInBytes)
                        Array.Resize(ref buff, read);

                    actionSend(buff);
                }
                while (content.Position < content.Length && !isHalted()); // И если нет команды остановки
        }
        #endregion
    }
}
