/*
 * Defines the certificate lookup contract the crypto services rely on. Subclasses supply searches
 * of the personal ("My") and address-book stores, by thumbprint or by issuer and serial, plus
 * insertion into a store. Two virtual helpers build on those searches: FindCert tries the personal
 * store first and falls back to the address book, and GetAllCertificatesByCondition runs FindCert
 * for each thumbprint and filters with a predicate. The encryption methods call FindCert, so a
 * recipient may sit in either store, while decryption and signing go straight to FindMyCert.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Класс для решения задачи поиска сертификатов.
    /// При занесении в классы других компонентов, 
    /// должна оставаться чистой "рыба", без доменной логики.
    /// </summary>
    public abstract class CertificateLocator
    {
        /// <summary>
        /// Поиск сертификата в хранилище "Другие пользователи" по указанному отпечатку
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <returns>Найденный сертификат или <c>null</c>, если сертификат не был найден.</returns>
        public abstract X509Certificate2 FindAddressBookCert(string thumbprint);

        /// <summary>
        /// Поиск сертификата в хранилище "Другие пользователи" по точному определению издателя
        /// </summary>
        /// <param name="issuerSerial">Тип, содержащий данные по идентификации сертификата: серийный номер и имя издателя</param>
        /// <returns>Найденный сертификат или <c>null</c>, если сертификат не был найден.</returns>
        public abstract X509Certificate2 FindAddressBookCert(X509IssuerSerial issuerSerial);

        /// <summary>
        /// Поиск сертификата в "Моих" по указанному отпечатку
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        public abstract X509Certificate2 FindMyCert(string thumbprint);

        /// <summary>
        /// Поиск сертификата в "Моих" по точному определению издателя
        /// </summary>
        /// <param name="issuerSerial">Тип, содержащий данные по идентификации сертификата: серийный номер и имя издателя</param>
        /// <param name="throwIfMoreThanOne">Выкидывать ли ошибку, если найдено несколько сертификатов, 
        /// по умолчанию выкидывает. Если false, то возвращаем первый сертификат.</param>
        public abstract X509Certificate2 FindMyCert(X509IssuerSerial issuerSerial, bool throwIfMoreThanOne = true);

        /// <summary>
        /// Поиск сертификата в любом из хранилищ: Личные сертификаты, Другие пользователи по указанному отпечатку
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <returns>Найденный сертификат или <c>null</c>, если сертификат не был найден.</returns>
        public virtual X509Certificate2 FindCert(string thumbprint)
        {
            // The personal store takes precedence: when a thumbprint exists in both stores, the
            // copy from FindMyCert is returned and the address book is never queried.
            var certificate = FindMyCert(thumbprint);

            // If neither lookup finds the certificate, null is returned, so callers must check for
            // it; a thumbprint present only in AddressBook returns that copy.
            if (certificate == null) certificate = FindAddressBookCert(thumbprint);

            return certificate;
        }

        /// <summary>
        /// Положить сертификат в хранилище
        /// </summary>
        /// <param name="cert">Сертификат</param>
        /// <param name="storeName">Имя хранилища для вставки</param>
        /// <param name="storeLocation">Где находится хранилище</param>
        public abstract void PutCertificateIntoStore(X509Certificate2 cert, string storeName, StoreLocation storeLocation);

        /// <summary>
        /// Возвращает сертификаты согласно заданному условию
        /// </summary>
        /// <param name="condition">Условие, по которому проверяется сертификат</param>
        /// <param name="thumbprints">Множество отпечатков сертификатов для проверки</param>
        /// <returns>Список сертификатов, удовлетворяющих условию</returns>
        public virtual List<X509Certificate2> GetAllCertificatesByCondition(Predicate<X509Certificate2> condition,
            string[] thumbprints)
        {
            // The list is filled fresh on each call and belongs to the caller.
            var certs = new List<X509Certificate2>();

            // Thumbprints are processed in input order, so the result keeps that order; an empty
            // array gives an empty list, and a null array throws NullReferenceException when the
            // loop starts.
            foreach (var t in thumbprints)
            {
                var cert = FindCert(t);
                // The predicate runs only on certificates that were found; thumbprints with no
                // certificate are skipped silently, and a thumbprint listed twice adds its
                // certificate twice.
                if (cert != null && condition(cert)) certs.Add(cert);
            }
            return certs;
        }
    }
}
