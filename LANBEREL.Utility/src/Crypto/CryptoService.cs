/*
 * Abstract base for CMS encryption, decryption, signing and verification over streams. It holds
 * the CertificateLocator that every subclass uses to turn thumbprints or issuer/serial pairs into
 * certificates. The only concrete parts are the single-recipient wrapper that forwards to the
 * multi-recipient Encrypt, and helpers that decode a SignedCms and resolve each signer's
 * certificate. A signer's certificate is taken first from the signature itself and otherwise from
 * the address book by issuer and serial number. Subclasses call these helpers from
 * GetCertsFromSign and VerifySign, so the lookup rules here decide which certificate a signature
 * is checked against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Абстрактный класс для шифрования и подписи потоков
    /// </summary>
    public abstract class CryptoService : ICryptoService
    {
        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="certLocator">Объект поиска сертификатов</param>
        protected CryptoService(CertificateLocator certLocator)
        {
            // The locator is fixed at construction (the setter is private) and shared by every
            // operation of this instance; a null locator is not rejected here and fails only at
            // the first lookup.
            CertLocator = certLocator;
        }

        /// <summary>
        /// Объект поиска сертификатов
        /// </summary>
        public CertificateLocator CertLocator { get; private set; }

        /// <summary>
        /// Шифрует поток данных и записывает в выходной.
        /// Устаревший метод.
        /// Используйте Encrypt с параметрами.
        /// </summary>
        /// <param name="sourceStream">Источник потока исходных данных.</param>
        /// <param name="cryptedStream">Куда записать зашифрованные данные.</param>
        /// <param name="certThumbprint">Отпечаток сертификата</param>
        /// <param name="encodeAlgorithm">Указывает алгоритм шифрования.</param>
        /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не получилось найти сертификат в хранилище сертификата
        /// <para><paramref name="certThumbprint"/></para>
        /// 	<br />2. <paramref name="certThumbprint"/> пустой или null
        /// </exception>
        [Obsolete(
            "Устарел. Используйте Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints, AlgorithmIdentifier encodeAlgorithm).",
            false)]
        public void Ecrypt(Stream sourceStream, Stream cryptedStream, string certThumbprint,
            AlgorithmIdentifier encodeAlgorithm)
        {
            // The single thumbprint is wrapped in a one-element array, so a null thumbprint
            // reaches Encrypt as an array holding null, not as a null array.
            Encrypt(sourceStream, cryptedStream, new[] {certThumbprint}, encodeAlgorithm);
        }

        /// <summary>
        /// Шифрует поток данных и записывает в выходной.
        /// Получателей может быть больше одного.
        /// </summary>
        /// <param name="sourceStream">Источник потока исходных данных.</param>
        /// <param name="cryptedStream">Куда записать зашифрованные данные.</param>
        /// <param name="certThumbprints">Массив отпечатков сертификатов</param>
        /// <param name="encodeAlgorithm">Указывает алгоритм шифрования.</param>
        /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не выбран ни один сертификат
        /// 	<br />2. не получилось найти сертификат в хранилище сертификата
        /// <para><paramref name="certThumbprints"/></para>
        /// 	<br />3. <paramref name="certThumbprints"/> пустой или null
        /// </exception>
        public abstract void Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints,
            AlgorithmIdentifier encodeAlgorithm);

        /// <summary>
        /// Расшифровывает поток данных и записывает в выходной
        /// </summary>
        /// <param name="sourceStream">Источник потока исходных данных - зашифрованных данных.</param>
        /// <param name="decryptedStream">Куда записать расшифрованные данные.</param>
        /// <param name="decryptThumbprint">Отпечаток сертификата</param>
        /// /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не получилось найти сертификат для расшифрования в хранилище "Личные"
        /// <para><paramref name="decryptThumbprint"/></para>
        /// 	<br />2. <paramref name="decryptThumbprint"/> пустой или null
        /// </exception>
        public abstract void Decrypt(Stream sourceStream, Stream decryptedStream, string decryptThumbprint);

        /// <summary>
        ///  Расшифровывает поток данных и записывает в выходной с приоритетом выбора сертификатов
        /// </summary>
        /// <param name="sourceStream">Источник потока исходных данных - зашифрованных данных.</param>
        /// <param name="decryptedStream">Куда записать расшифрованные данные.</param>
        /// <param name="priorityCerts">Приоритетные сертификаты из переданной коллекции</param>
        /// /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не получилось найти сертификат для расшифрования в хранилище "Личные"
        /// <para><paramref name="priorityCerts"/></para>
        /// 	<br />2. <paramref name="priorityCerts"/> пустой или null
        /// </exception>
        public abstract void DecryptWithPriority(Stream sourceStream, Stream decryptedStream,
            IEnumerable<X509Certificate2> priorityCerts);

        /// <summary>
        /// Расшифровывает поток данных и записывает в выходной.
        /// Во входном должны быть зашифрованные данные,
        /// сертификат для расшифрования выбирается из свойства EnvelopedCms.RecipientInfos,
        /// если в этом свойством есть четкое указание по типу IssuerAndSerialNumber сертификата
        /// </summary>
        /// <param name="sourceStream">Источник потока исходных данных - зашифрованных данных.</param>
        /// <param name="decryptedStream">Куда записать расшифрованные данные.</param>
        /// /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не получилось найти сертификат для расшифрования в хранилище "Личные"
        /// </exception>
        public abstract void Decrypt(Stream sourceStream, Stream decryptedStream);

        /// <summary>
        /// Подписывает поток данных.
        /// </summary>
        /// <param name="data">Поток данных.</param>
        /// <param name="signerThumbprint">Отпечаток сертификата для подписи.</param>
        /// <param name="digestAlgorithmOid">Тип хэш-функции</param>
        /// <remarks>
        /// Для подписи необходимо:
        /// 1) Экземпляр SignedCms.
        /// 2) Данные, на которые собственно делается подпись (с помощью метода SignedCms::ComputeSignature класса SignedCms).
        /// 3) Сертификат подписанта (CmsSigner).
        /// 4) Создать подпись (с помощью метода SignedCms::Encode).
        /// </remarks>
        public abstract byte[] GetSign(Stream data, string signerThumbprint, Oid digestAlgorithmOid);

        /// <summary>
        /// Добавляет подпись к потоку данных
        /// </summary>
        /// <param name="data">Поток данных.</param>
        /// <param name="signedCms">Имеющаяся подпись</param>
        /// <param name="signerThumbprint">Отпечаток сертификата для подписи.</param>
        /// <param name="digestAlgorithmOid">Тип хэш-функции</param>
        public abstract byte[] AddSign(Stream data, byte[] signedCms, string signerThumbprint, Oid digestAlgorithmOid);

        /// <summary>
        /// Проверяет подпись.
        /// </summary>
        /// <param name="data">Исходные данные</param>
        /// <param name="signature">файл с подписью</param>
        /// <param name="signatureCert">Сертификат подписанта</param>
        /// <exception cref="CryptoServiceException">Бросается, если:
        /// 	<br />1. не найден сертификат в подписи (не сработал метод <see cref="CryptoService.GetCertificates"/>.
        /// </exception>
        public abstract void VerifySign(Stream data, Stream signature, ref X509Certificate2 signatureCert);

        /// <summary>
        /// Возвращает хэш, вычисленный по набору байтов <var>content</var> с нужным алгоритмом расчета хэша.
        /// </summary>
        /// <param name="content">Контент хэширования</param>
        /// <param name="digestAlgorithmOid">Алгоритм хэширования</param>
        public abstract byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid);

        /// <summary>
        /// Подписывает хэш с использованием указанного сертификата
        /// </summary>
        /// <param name="originalDataHash">Хэш исходных данных</param>
        /// <param name="certThumbprint">Отпечаток сертификата для подписи.</param>
        /// <param name="digestAlgorithmOid">Тип хэш-функции</param>
        /// <param name="signatureAlgorithmOid">Тип алгоритма подписи</param>
        public abstract byte[] GetSignByHash(byte[] originalDataHash, string certThumbprint, Oid digestAlgorithmOid,
            Oid signatureAlgorithmOid);

        /// <summary>
        /// Получить сертификаты подписантов (поток, который был подписан)
        /// </summary>
        /// <param name="sign">Поток, который был подписан</param>
        /// <returns>Сертификаты подписантов</returns>
        public abstract X509Certificate2[] GetCertsFromSign(Stream sign);

        /// <summary>
        /// Reads the signature stream into a byte array through ReadAllBytes and decodes it with a
        /// parameterless SignedCms, then applies the static overload's signer-resolution rules with
        /// this instance's locator.
        /// </summary>
        protected X509Certificate2[] GetCertificates(Stream sign)
        {
            var signedCms = new SignedCms();
            signedCms.Decode(sign.ReadAllBytes());
            return GetCertificates(CertLocator, signedCms);
        }

        /// <summary>
        /// Static so that a caller which already holds a decoded SignedCms, for example one decoded
        /// against detached content, can resolve its signers with any locator.
        /// </summary>
        protected static X509Certificate2[] GetCertificates(CertificateLocator certificateLocator,
            SignedCms signedCms)
        {
            var certificates = new System.Collections.Generic.List<X509Certificate2>();
            // Walks the top-level signer infos in their encoded order; counter-signatures nested
            // inside them are not visited.
            var enumerator = signedCms.SignerInfos.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var current = enumerator.Current;
                var cert = GetCert(certificateLocator, current);
                // Signers whose certificate is neither embedded nor found in the address book are
                // dropped, so the array can be shorter than the signer count, or empty.
                if (cert != null) certificates.Add(cert);
            }
            return certificates.ToArray();
        }

        /// <summary>
        /// Resolves a single signer: an embedded certificate if there is one, otherwise an
        /// address-book lookup by issuer and serial; may return null.
        /// </summary>
        protected static X509Certificate2 GetCert(CertificateLocator certificateLocator, SignerInfo signerInfo)
        {
            // SignerInfo.Certificate is filled when the signature carries the signer's
            // certificate, as with the EndCertOnly option the subclasses sign with; in that case
            // no store is searched.
            var cert = signerInfo.Certificate;

            if (cert == null)
            {
                // Only issuer-and-serial identifiers can be looked up; a signer named by subject
                // key identifier raises CryptoServiceException, with the identifier type placed in
                // the message.
                if (signerInfo.SignerIdentifier.Type != SubjectIdentifierType.IssuerAndSerialNumber)
                    throw new CryptoServiceException(
                        "Поиск сертификата, заданного в подписе по типу {0}, не поддерживается.",
                        signerInfo.SignerIdentifier.Type);

                // The cast holds because, for the IssuerAndSerialNumber type, the identifier value
                // is an X509IssuerSerial; a null result from the address book is passed back, and
                // GetCertificates then skips it.
                cert = certificateLocator.FindAddressBookCert((X509IssuerSerial) signerInfo.SignerIdentifier.Value);
            }

            return cert;
        }
    }
}
