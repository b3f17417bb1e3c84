using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Utility.Crypto;

namespace TORDALOR.MsgServiceProxy
{
    /// <summary>
    /// Взаимная аутентификация клиента почтового сервиса.
    /// </summary>
    public static class MsgServiceHelper
    {
        private const int RandomLength = 32;

        /// <summary>
        /// Клиент посылает имя пользователя и случайные данные; сервер отвечает своими случайными
        /// данными и подписью под данными клиента. Подпись сервера проверяется сертификатом
        /// Post-сервера, затем клиент подписывает данные сервера и завершает аутентификацию.
        /// </summary>
        /// <param name="client">Клиент почтового сервиса</param>
        /// <param name="upn">Имя пользователя (адрес почты)</param>
        /// <param name="authCertThumbprint">Отпечаток сертификата клиента (хранилище "Личные")</param>
        /// <param name="postServerThumbprint">Отпечаток сертификата Post-сервера (хранилище "Другие пользователи")</param>
        /// <param name="buildServerCertChain">Проверять цепочку доверия сертификата сервера</param>
        /// <exception cref="ServerCertificateErrorException">Сертификат Post-сервера не найден или не подтвердил ответ сервера.</exception>
        public static void Authenticate(MsgServiceClient client, string upn, string authCertThumbprint, string postServerThumbprint,
            bool buildServerCertChain)
        {
            var clientCertificate = CertificateStore.GetCertificate(authCertThumbprint, true, true);
            if (clientCertificate == null)
            {
                throw new CertificateNotFoundException(authCertThumbprint, "My");
            }

            var serverCertificate = String.IsNullOrEmpty(postServerThumbprint) ? null : CertificateStore.GetCertificate(postServerThumbprint, false, true);
            if (serverCertificate == null)
            {
                throw new ServerCertificateErrorException(String.Format("Не найден сертификат Post-сервера {0}.", postServerThumbprint));
            }

            var clientRandom = new byte[RandomLength];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(clientRandom);
            }

            var serverInfo = client.BeginAutheticate(upn, clientRandom);

            var signer = serverCertificate;
            try
            {
                CMS.Verify(ref signer, new MemoryStream(serverInfo.Signature), new MemoryStream(clientRandom), true);
            }
            catch (CryptographicException ex)
            {
                throw new ServerCertificateErrorException(ex.Message);
            }
            if (!String.Equals(signer.Thumbprint, serverCertificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
            {
                throw new ServerCertificateErrorException("Ответ сервера подписан не сертификатом Post-сервера.");
            }

            if (buildServerCertChain)
            {
                using (var chain = new X509Chain())
                {
                    if (!chain.Build(serverCertificate))
                    {
                        throw new ServerCertificateErrorException("Не удалось построить цепочку доверия сертификата Post-сервера.");
                    }
                }
            }

            using (var signature = new MemoryStream())
            {
                CMS.Sign(clientCertificate, new MemoryStream(serverInfo.Random), signature, true);
                client.EndAuthenticate(clientCertificate.GetCertHash(), signature.ToArray());
            }
        }
    }
}
