/*
 * Factory for server clients. It builds send and receive mail clients from settings and a
 * CryptMode, and an info client for a host and port with an optional alternative whose port is
 * nullable. It also builds regular or initial authenticate clients for a host, port and
 * certificate thumbprint.
 */
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Repository.Enums;

namespace TORDALOR.FSGS.LogicLayer.Interfaces
{
    public interface IClientsRepository
    {
        ISendMailClient GetSendClient(IFsgsSettingsService settings, CryptMode cryptMode);

        IReceiveMailClient GetReceiveClient(IFsgsSettingsService settings, CryptMode cryptMode);

        IInfoClient GetInfoClient(string host, int port, string alternativeHost, int? alternativePort);

        IAuthenticateClient GetAuthenticateClient(string host, int port, string authCertThumb);

        IAuthenticateClient GetInitialAuthenticateClient(string host, int port, string authCertThumb);
    }
}
