using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using GostCryptography.Base;
using TORDALOR.Crypto.Intls;
using TORDALOR.Crypto.Resources;
using TORDALOR.Crypto.Services.CertificateSignatureProviders.PrivateKey;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Подпись и шифрование в формате CMS (PKCS #7) над потоками. Входные потоки читаются с
    /// текущей позиции до конца, результат пишется с текущей позиции выходного потока.
    /// Ключи и алгоритмы ГОСТ требуют провайдера ГОСТ: без него операция завершается
    /// <see cref="GostProviderNotAvailableException"/>.
    /// </summary>
    public static class CMS
    {
        private const int BufferSize = 81920;

        /// <summary>
        /// Ход чтения входных данных: прочитано байт и всего байт (-1, если длина неизвестна).
        /// </summary>
        public delegate void ProgressNotifier(long processed, long total);

        /// <summary>
        /// Подписывает данные одним сертификатом; см. <see cref="Sign(X509Certificate2Collection, Stream, Stream, bool, X509IncludeOption, ProgressNotifier)"/>.
        /// </summary>
        public static void Sign(X509Certificate2 certificate, Stream data, Stream signature, bool detached = false,
            X509IncludeOption includeOption = X509IncludeOption.EndCertOnly, ProgressNotifier notifier = null)
        {
            Sign(new X509Certificate2Collection(certificate), data, signature, detached, includeOption, notifier);
        }

        /// <summary>
        /// Подписывает данные каждым сертификатом набора (SHA-256, со временем подписи).
        /// <paramref name="detached"/> - подпись без самих данных (отсоединенная).
        /// </summary>
        public static void Sign(X509Certificate2Collection certificates, Stream data, Stream signature, bool detached = false,
            X509IncludeOption includeOption = X509IncludeOption.EndCertOnly, ProgressNotifier notifier = null)
        {
            var signedCms = new SignedCms(new ContentInfo(ReadToEnd(data, notifier)), detached);
            foreach (var certificate in certificates)
            {
                signedCms.ComputeSignature(CreateSigner(certificate, includeOption), false);
            }
            Write(signature, signedCms.Encode());
        }

        /// <summary>
        /// Добавляет подпись сертификатом к существующей подписи данных (присоединенной или
        /// отсоединенной) и возвращает новую подпись.
        /// </summary>
        public static byte[] AddSign(Stream signature, Stream data, X509Certificate2 certificate, X509IncludeOption includeOption,
            ProgressNotifier notifier)
        {
            var encoded = ReadToEnd(signature, null);
            var signedCms = new SignedCms();
            signedCms.Decode(encoded);
            if (signedCms.ContentInfo.Content.Length == 0)
            {
                signedCms = new SignedCms(new ContentInfo(ReadToEnd(data, notifier)), true);
                signedCms.Decode(encoded);
            }

            signedCms.ComputeSignature(CreateSigner(certificate, includeOption), false);
            return signedCms.Encode();
        }

        /// <summary>
        /// Проверяет подпись (только математику подписи, без цепочки доверия) и отдает в
        /// <paramref name="certificate"/> сертификат первого подписавшего. Переданный
        /// сертификат используется, если в подписи сертификатов нет. При
        /// <paramref name="detached"/> = false данные берутся из подписи и пишутся в
        /// <paramref name="data"/>. Неверная подпись - <see cref="CryptographicException"/>.
        /// </summary>
        public static void Verify(ref X509Certificate2 certificate, Stream signature, Stream data, bool detached = true,
            ProgressNotifier notifier = null)
        {
            X509Certificate2Collection signerCertificates;
            Verify(ref certificate, signature, data, detached, notifier, out signerCertificates);
        }

        /// <summary>
        /// То же; <paramref name="signerCertificates"/> - сертификаты всех подписавших в порядке
        /// подписей.
        /// </summary>
        public static void Verify(ref X509Certificate2 certificate, Stream signature, Stream data, bool detached,
            ProgressNotifier notifier, out X509Certificate2Collection signerCertificates)
        {
            var encoded = ReadToEnd(signature, null);
            SignedCms signedCms;
            if (detached)
            {
                signedCms = new SignedCms(new ContentInfo(ReadToEnd(data, notifier)), true);
                signedCms.Decode(encoded);
            }
            else
            {
                signedCms = new SignedCms();
                signedCms.Decode(encoded);
                if (data != null) Write(data, signedCms.ContentInfo.Content);
            }

            var extraStore = new X509Certificate2Collection();
            if (certificate != null) extraStore.Add(certificate);

            signerCertificates = new X509Certificate2Collection();
            foreach (var signer in signedCms.SignerInfos)
            {
                var signerCertificate = signer.Certificate ?? FindSignerCertificate(signer, extraStore);
                if (signerCertificate == null) throw new CryptographicException(Text.SignerCertificateNotFound);
                Algorithms.EnsureNotGost(signer.DigestAlgorithm.Value, Text.VerifyOperation);
                Algorithms.EnsureNotGost(signerCertificate, Text.VerifyOperation);
                signerCertificates.Add(signerCertificate);
            }

            signedCms.CheckSignature(extraStore, true);
            certificate = signerCertificates.Count > 0 ? signerCertificates[0] : null;
        }

        /// <summary>
        /// Шифрует данные для получателей (получатель указывается издателем и серийным номером).
        /// </summary>
        public static void Encrypt(X509Certificate2Collection recipients, Stream data, Stream encrypted, ProgressNotifier notifier = null)
        {
            foreach (var recipient in recipients)
            {
                Algorithms.EnsureNotGost(recipient, Text.EncryptOperation);
            }

            var envelopedCms = new EnvelopedCms(new ContentInfo(ReadToEnd(data, notifier)));
            envelopedCms.Encrypt(new CmsRecipientCollection(SubjectIdentifierType.IssuerAndSerialNumber, recipients));
            Write(encrypted, envelopedCms.Encode());
        }

        /// <summary>
        /// Расшифровывает данные закрытым ключом сертификата.
        /// </summary>
        public static void Decrypt(X509Certificate2 certificate, Stream encrypted, Stream data, ProgressNotifier notifier = null)
        {
            var envelopedCms = new EnvelopedCms();
            envelopedCms.Decode(ReadToEnd(encrypted, notifier));
            Algorithms.EnsureNotGost(envelopedCms.ContentEncryptionAlgorithm.Oid.Value, Text.DecryptOperation);
            Algorithms.EnsureNotGost(certificate, Text.DecryptOperation);

            envelopedCms.Decrypt(new X509Certificate2Collection(certificate));
            Write(data, envelopedCms.ContentInfo.Content);
        }

        /// <summary>
        /// Издатели и серийные номера сертификатов получателей зашифрованных данных.
        /// </summary>
        public static X509IssuerSerial[] GetRecipients(Stream encrypted)
        {
            var envelopedCms = new EnvelopedCms();
            envelopedCms.Decode(ReadToEnd(encrypted, null));
            return envelopedCms.RecipientInfos.Cast<RecipientInfo>()
                .Where(r => r.RecipientIdentifier.Type == SubjectIdentifierType.IssuerAndSerialNumber)
                .Select(r => (X509IssuerSerial)r.RecipientIdentifier.Value)
                .ToArray();
        }

        public static byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid)
        {
            using (var hashAlgorithm = Algorithms.CreateHashAlgorithm(digestAlgorithmOid.Value))
            {
                return hashAlgorithm.ComputeHash(content);
            }
        }

        /// <summary>
        /// Подпись готового хэша закрытым ключом сертификата (без обертки CMS).
        /// </summary>
        public static byte[] SignHash(byte[] hash, X509Certificate2 certificate, string digestAlgorithmOid, string signatureAlgorithmOid)
        {
            Algorithms.EnsureNotGost(signatureAlgorithmOid, Text.SignOperation);
            return PrivateKeySignatureProvider.SignHash(certificate, hash, digestAlgorithmOid);
        }

        private static CmsSigner CreateSigner(X509Certificate2 certificate, X509IncludeOption includeOption)
        {
            Algorithms.EnsureNotGost(certificate, Text.SignOperation);
            var signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate)
            {
                IncludeOption = includeOption,
                DigestAlgorithm = Algorithms.Sha256
            };
            signer.SignedAttributes.Add(new Pkcs9SigningTime());
            return signer;
        }

        private static X509Certificate2 FindSignerCertificate(SignerInfo signer, X509Certificate2Collection candidates)
        {
            if (signer.SignerIdentifier.Type != SubjectIdentifierType.IssuerAndSerialNumber) return null;
            var issuerSerial = (X509IssuerSerial)signer.SignerIdentifier.Value;
            return candidates.Cast<X509Certificate2>().FirstOrDefault(c =>
                c.IssuerName.Name == issuerSerial.IssuerName &&
                string.Equals(c.SerialNumber, issuerSerial.SerialNumber, System.StringComparison.OrdinalIgnoreCase));
        }

        private static byte[] ReadToEnd(Stream stream, ProgressNotifier notifier)
        {
            long total = stream.CanSeek ? stream.Length - stream.Position : -1;
            using (var result = new MemoryStream())
            {
                var buffer = new byte[BufferSize];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    result.Write(buffer, 0, read);
                    if (notifier != null) notifier(result.Length, total);
                }
                return result.ToArray();
            }
        }

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }
    }
}
