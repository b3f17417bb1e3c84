using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService;
using LANBEREL.Utility.Crypto;

namespace TORDALOR.InfoServiceProxy
{
    /// <summary>
    /// Взаимная аутентификация клиента информационного сервиса абонентов.
    /// </summary>
    public static class PFRAuthenticateServiceHelper
    {
        private const int RandomLength = 32;

        /// <summary>
        /// Клиент посылает отпечаток своего сертификата и случайные данные; сервер отвечает своими случайными
        /// данными и подписью под данными клиента. Подпись сервера проверяется хранимым у клиента
        /// сертификатом сервера, затем клиент подписывает данные сервера и завершает аутентификацию.
        /// </summary>
        /// <param name="client">Клиент информационного сервиса</param>
        /// <param name="clientThumbprint">Отпечаток сертификата клиента (хранилище "Личные")</param>
        /// <param name="serverThumbprint">Отпечаток сертификата сервера (хранилище "Другие пользователи")</param>
        /// <param name="buildServerCertChain">Проверять цепочку доверия сертификата сервера</param>
        /// <exception cref="ServerCertificateErrorException">Сертификата сервера нет или сервер подписал ответ другим сертификатом</exception>
        public static void AuthenticateEx(PFRAuthenticateInfoServiceClient client, string clientThumbprint, string serverThumbprint, bool buildServerCertChain, CERepEntityType abonentType)
        {
            var clientCertificate = CertificateStore.GetCertificate(clientThumbprint, true, true);
            if (clientCertificate == null)
            {
                throw new CertificateNotFoundException(clientThumbprint, "My");
            }

            var serverCertificate = string.IsNullOrEmpty(serverThumbprint) ? null : CertificateStore.GetCertificate(serverThumbprint, false, true);
            if (serverCertificate == null)
            {
                throw new ServerCertificateErrorException("Сертификат сервера не найден: " + serverThumbprint);
            }

            var clientRandom = new byte[RandomLength];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(clientRandom);
            }

            var serverInfo = client.BeginAutheticate(clientThumbprint, clientRandom);

            var signer = serverCertificate;
            try
            {
                CMS.Verify(ref signer, new MemoryStream(serverInfo.Signature), new MemoryStream(clientRandom), true);
            }
            catch (CryptographicException ex)
            {
                throw new ServerCertificateErrorException("Подпись сервера не прошла проверку.", ex);
            }
            if (!String.Equals(signer.Thumbprint, serverCertificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
            {
                throw new ServerCertificateErrorException("Ответ сервера подписан не сертификатом сервера.");
            }

            if (buildServerCertChain)
            {
                using (var chain = new X509Chain())
                {
                    if (!chain.Build(serverCertificate))
                    {
                        throw new ServerCertificateErrorException("Не удалось построить цепочку доверия сертификата сервера.");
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
