using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.InfoServiceProxy.AbonentRegService;

namespace SPS.AbonentRegServiceProxy
{
    /// <summary>
    /// Взаимная аутентификация клиента сервиса регистрации абонентов.
    /// </summary>
    public static class AbRegServiceAuthHelper
    {
        private const int RandomLength = 32;

        /// <summary>
        /// Клиент посылает свой сертификат и случайные данные; сервер отвечает своими случайными
        /// данными и подписью под данными клиента. Подпись сервера проверяется сертификатом
        /// Post-сервера, затем клиент подписывает данные сервера и завершает аутентификацию.
        /// </summary>
        /// <param name="client">Клиент сервиса регистрации</param>
        /// <param name="authCertThumbprint">Отпечаток сертификата клиента (хранилище "Личные")</param>
        /// <param name="postServerThumbprint">Отпечаток сертификата Post-сервера (хранилище "Другие пользователи")</param>
        /// <param name="buildServerCertChain">Проверять цепочку доверия сертификата сервера</param>
        /// <param name="abType">Тип абонента</param>
        public static void AuthenticateEx(AbonentRegServiceClient client, string authCertThumbprint, string postServerThumbprint,
            bool buildServerCertChain, CERepEntityType abType)
        {
            var clientCertificate = CertificateStore.GetCertificate(authCertThumbprint, true, true);
            if (clientCertificate == null)
            {
                throw new CertificateNotFoundException(authCertThumbprint, "My");
            }

            var serverCertificate = CertificateStore.GetCertificate(postServerThumbprint, false, true);
            if (serverCertificate == null)
            {
                throw new CertificateNotFoundException(postServerThumbprint, "AddressBook");
            }

            var clientRandom = new byte[RandomLength];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(clientRandom);
            }

            var serverInfo = client.BeginAutheticate(clientCertificate.RawData, clientRandom, abType);

            var signer = serverCertificate;
            CMS.Verify(ref signer, new MemoryStream(serverInfo.Signature), new MemoryStream(clientRandom), true);
            if (!String.Equals(signer.Thumbprint, serverCertificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
            {
                throw new CryptographicException("Ответ сервера подписан не сертификатом Post-сервера.");
            }

            if (buildServerCertChain)
            {
                using (var chain = new X509Chain())
                {
                    if (!chain.Build(serverCertificate))
                    {
                        throw new CryptographicException("Не удалось построить цепочку доверия сертификата Post-сервера.");
                    }
                }
            }

            using (var signature = new MemoryStream())
            {
                CMS.Sign(clientCertificate, new MemoryStream(serverInfo.Random), signature, true);
                client.EndAuthenticate(clientCertificate.RawData, signature.ToArray());
            }
        }
    }
}
