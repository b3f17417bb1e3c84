/*
 * Tries candidate certificates one at a time until a caller-supplied decrypt action succeeds.
 * Candidates come first from the priority certificates that match a recipient, then from the
 * personal store. Each certificate is tried once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace LANBEREL.Utility.Crypto
{
    public static class CryptoHelper
    {
        /// <summary>
        /// Расшифровывает сертификатом получателя: сначала пробует сертификаты из
        /// <paramref name="priorityCerts"/>, которые есть среди получателей, затем сертификаты
        /// остальных получателей из хранилища "Личные". Первая удачная попытка завершает работу.
        /// </summary>
        /// <exception cref="CryptoServiceException">Ни одним сертификатом получателя расшифровать не удалось.</exception>
        public static void DecryptWithPriority(X509IssuerSerial[] recipients, Action<X509Certificate2> decrypt,
            IEnumerable<X509Certificate2> priorityCerts)
        {
            // A null sequence or null entries are dropped.
            var priority = new X509Certificate2Collection((priorityCerts ?? Enumerable.Empty<X509Certificate2>()).Where(c => c != null).ToArray());
            var candidates = new List<X509Certificate2>();
            foreach (var recipient in recipients)
                candidates.AddRange(Find(priority, recipient));
            // Store matches are appended after all priority matches, which makes the priority
            // certificates win.
            foreach (var recipient in recipients)
                candidates.AddRange(FindInPersonalStore(recipient));

            Exception lastError = null;
            // GroupBy keeps groups in order of first appearance, so a certificate found in both
            // lists is tried once, at its earlier place.
            foreach (var certificate in candidates.GroupBy(c => c.Thumbprint).Select(g => g.First()))
            {
                try
                {
                    decrypt(certificate);
                    return;
                }
                catch (Exception ex)
                {
                    // Only the last failure is kept for the final message.
                    lastError = ex;
                }
            }
            // No candidates at all give the "not found" error; otherwise the last failure's
            // message is reported.
            throw lastError != null
                ? new CryptoServiceException("Не удалось расшифровать данные: {0}", lastError.Message)
                : new CryptoServiceException("Не найден сертификат получателя для расшифрования данных.");
        }

        private static IEnumerable<X509Certificate2> Find(X509Certificate2Collection certificates, X509IssuerSerial recipient)
        {
            // A match needs both the serial number and the issuer name. The false argument means
            // certificates are matched without being validated.
            return certificates.Find(X509FindType.FindBySerialNumber, recipient.SerialNumber, false)
                .Find(X509FindType.FindByIssuerDistinguishedName, recipient.IssuerName, false)
                .Cast<X509Certificate2>();
        }

        private static IEnumerable<X509Certificate2> FindInPersonalStore(X509IssuerSerial recipient)
        {
            // The store location is read from the application settings.
            var store = new X509Store(StoreName.My, TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // ToList runs the search before the store is closed in the finally block.
                return Find(store.Certificates, recipient).ToList();
            }
            finally
            {
                store.Close();
            }
        }
    }
}
