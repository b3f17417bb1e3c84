/*
 * Implements CertificateLocator against Windows X509 stores. Thumbprint lookups go to a
 * FindCertificate extension with the store names "AddressBook" and "My". Issuer/serial lookups
 * open the store, filter by serial number and then by issuer distinguished name, and do not accept
 * more than one match. The address-book issuer/serial search always uses the current-user
 * location, while the personal search takes its location from Settings.Default, so the two can
 * look in different locations. Every store opened here is closed in a finally block.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using TORDALOR.Crypto.Properties;
using LANBEREL.Utility.Crypto.Extensions;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Класс для реализации поиска сертификата в стандартных хранилищах
    /// </summary>
    public class WindowsStoreCertificateLocator : CertificateLocator
    {
        /// <summary>
        /// Поиск сертификата в хранилище "Другие пользователи" по указанному отпечатку
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <returns>Найденный сертификат или <c>null</c>, если сертификат не был найден.</returns>
        public override X509Certificate2 FindAddressBookCert(string thumbprint)
        {
            return thumbprint.FindCertificate("AddressBook");
        }

        /// <summary>
        /// Положить сертификат в хранилище, если он еще не был туда положен.
        /// </summary>
        /// <param name="cert">Сертификат</param>
        /// <param name="storeName">Имя хранилища для вставки</param>
        /// <param name="storeLocation">Где находится хранилище</param>
        /// /// <exception cref="ArgumentNullException"><paramref name="cert"/> равен <c>null</c></exception>
        public override void PutCertificateIntoStore(X509Certificate2 cert, string storeName, StoreLocation storeLocation)
        {
            // A null certificate is rejected before any store is opened.
            if (cert == null) throw new System.ArgumentNullException("cert");

            X509Store store = null;
            try
            {
                store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadWrite);
                // Same thumbprint check as CertificateInstaller.InstallIfNeed, but at the location
                // the caller supplies: any existing copy, valid or not, stops the add.
                if (store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 0)
                {
                    store.Add(cert);
                }
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }
        }

        /// <summary>
        /// Поиск сертификата в "Моих" по указанному отпечатку
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        public override X509Certificate2 FindMyCert(string thumbprint)
        {
            return thumbprint.FindCertificate("My");
        }

        /// <summary>
        /// Поиск сертификата в хранилище "Другие пользователи" по точному определению издателя
        /// </summary>
        /// <param name="issuerSerial">Тип, содержащий данные по идентификации сертификата: серийный номер и имя издателя</param>
        public override X509Certificate2 FindAddressBookCert(X509IssuerSerial issuerSerial)
        {
            X509Store store = null;
            try
            {
                store = new X509Store("AddressBook", StoreLocation.CurrentUser);
                // MaxAllowed opens the store with the highest access allowed, so the lookup still
                // works where write access is denied.
                store.Open(OpenFlags.MaxAllowed);
                // The serial number narrows the set first, then the issuer; both filters use
                // validOnly false, so expired certificates are returned too. For example, two
                // certificates with the same serial from different issuers leave one after the
                // issuer filter.
                var certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, issuerSerial.SerialNumber, false);
                certificates = certificates.Find(X509FindType.FindByIssuerDistinguishedName, issuerSerial.IssuerName, false);
                // More than one match for the same issuer and serial raises
                // CertificateLocatorException rather than choosing one; from CryptoService.GetCert
                // this exception propagates to the caller.
                if (certificates.Count > 1) throw new CertificateLocatorException(
                    $"Найдено более одного сертификата с издателем {issuerSerial.IssuerName} и серийным номером {issuerSerial.SerialNumber}");
                return (certificates.Count == 0) ? null : certificates[0];
            }
            finally
            {
                // The null-conditional Close covers a constructor failure that happens before
                // store is assigned.
                store?.Close();
            }
        }

        /// <summary>
        /// Поиск сертификата в "Моих" по точному определению издателя
        /// </summary>
        /// <param name="issuerSerial">Тип, содержащий данные по идентификации сертификата: серийный номер и имя издателя</param>
        /// <param name="throwIfMoreThanOne">Выкидывать ли ошибку, если найдено несколько сертификатов, 
        /// по умолчанию выкидывает. Если false, то возвращаем первый сертификат.</param>
        public override X509Certificate2 FindMyCert(X509IssuerSerial issuerSerial, bool throwIfMoreThanOne = true)
        {
            X509Store store = null;
            try
            {
                // The location comes from Settings.Default, unlike the address-book search above,
                // which is fixed to CurrentUser.
                store = new X509Store("My", Settings.Default.StoreLocation);
                store.Open(OpenFlags.MaxAllowed);
                var certificates = store.Certificates.Find(X509FindType.FindBySerialNumber, issuerSerial.SerialNumber, false);
                certificates = certificates.Find(X509FindType.FindByIssuerDistinguishedName, issuerSerial.IssuerName, false);
                if (certificates.Count > 1)
                {
                    // When throwIfMoreThanOne is false, the first certificate in collection order
                    // is returned.
                    if (throwIfMoreThanOne)
                        throw new CertificateLocatorException(
                            $"Найдено более одного сертификата с издателем {issuerSerial.IssuerName} и серийным номером {issuerSerial.SerialNumber}");
                    else return certificates[0];
                }
                // No match returns null; the recipient loops in the Decrypt overloads take that as
                // the signal to try the next recipient.
                return certificates.Count == 0 ? null : certificates[0];
            }
            finally
            {
                store?.Close();
            }
        }
    }
}
