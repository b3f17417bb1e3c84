/*
 * Builds a mail client from an exchange mode, a primary endpoint, an optional alternative port, an
 * email and a client certificate.
 */
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    public interface IMailClientFactory
    {
        IMailClient GetClient(Repository.Enums.MailExchangeMode mode, string host, int port, string alternativeHost,
            int? alternativePort, string email, X509Certificate2 clientCert);
    }
}
