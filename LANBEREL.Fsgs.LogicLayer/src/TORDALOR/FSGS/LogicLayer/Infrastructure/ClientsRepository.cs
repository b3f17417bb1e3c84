/*
 * Hands out WCF-backed client objects for sending mail, receiving mail, reading server info and
 * authenticating, each built on the IWcfFactory injected at construction. The send and receive
 * clients take a settings service and crypt mode on each call. Both authenticate clients use the
 * settings service given to the constructor. The info client gets no settings, only host and port
 * pairs.
 */
using TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure
{
    public class ClientsRepository : IClientsRepository
    {
        private readonly IFsgsSettingsService _settings;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        public ClientsRepository(IFsgsSettingsService settings, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
        {
            _settings = settings;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        /// <summary>
        /// The settings argument, not the _settings field, is what the new client receives, so
        /// callers can point it at another settings source.
        /// </summary>
        public ISendMailClient GetSendClient(IFsgsSettingsService settings, CryptMode cryptMode)
        {
            return new WcfSendMailClient(settings, _wcfFactory, cryptMode, _cryptInfoFactory);
        }

        public IReceiveMailClient GetReceiveClient(IFsgsSettingsService settings, CryptMode cryptMode)
        {
            return new WcfReceiveMailClient(settings, _wcfFactory, cryptMode, _cryptInfoFactory);
        }

        public IInfoClient GetInfoClient(string host, int port, string alternativeHost, int? alternativePort)
        {
            return new WcfInfoClient(host, port, alternativeHost, alternativePort, _wcfFactory);
        }

        public IAuthenticateClient GetAuthenticateClient(string host, int port, string authCertThumb)
        {
            return new WcfAuthenticateClient(host, port, authCertThumb, _settings, _wcfFactory);
        }

        /// <summary>
        /// Takes the same arguments as GetAuthenticateClient but builds the initial-registration
        /// client.
        /// </summary>
        public IAuthenticateClient GetInitialAuthenticateClient(string host, int port, string authCertThumb)
        {
            return new WcfInitialAuthenticateClient(host, port, authCertThumb, _settings, _wcfFactory);
        }
    }
}
