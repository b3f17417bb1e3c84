/*
 * Implements CryptoService by passing streams directly to the TORDALOR.Crypto CMS class instead of
 * buffering them in EnvelopedCms or SignedCms. Certificates are resolved through CertLocator the
 * same way as in the array-based service, then passed with the source and target streams to CMS.
 * Computing a hash and signing a precomputed hash are not offered and throw NotSupportedException.
 * Some methods rewind the streams themselves, because the same stream is given to CMS more than
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Основанная на TORDALOR.Crypto.CMS механике алгоритмов (потоковых)
    /// </summary>
    public class StreamPkcsCryptoService : CryptoService
    {
        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="certLocator">Объект поиска сертификатов</param>
        public StreamPkcsCryptoService(CertificateLocator certLocator) : base(certLocator)
        {
        }

        public override void Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints,
            AlgorithmIdentifier encodeAlgorithm)
        {
            var certs = new List<X509Certificate2>();

            foreach (var thumbprint in certThumbprints)
            {
                var cert = CertLocator.FindCert(thumbprint);
                EnsureCertificate(cert, thumbprint);
                // A missing certificate stops the call before anything is written to
                // cryptedStream.
                certs.Add(cert);
            }

            if (certs.Count == 0) throw new CryptoServiceException("Не указано ни одного сертификата шифрования.");

            // All recipient certificates go to CMS in a single collection, in thumbprint order.
            CMS.Encrypt(new X509Certificate2Collection(certs.ToArray()), sourceStream, cryptedStream, null);
        }

        public override void Decrypt(Stream sourceStream, Stream decryptedStream, string decryptThumbprint)
        {
            // A null or empty thumbprint is not an error here: the call falls through to the
            // overload that picks the certificate from the message's own recipient list.
            if (!string.IsNullOrEmpty(decryptThumbprint))
            {
                var cert = CertLocator.FindMyCert(decryptThumbprint);
                EnsureCertificate(cert, decryptThumbprint);
                CMS.Decrypt(cert, sourceStream, decryptedStream, null);
            }
            else
            {
                Decrypt(sourceStream, decryptedStream);
            }
        }

        public override void Decrypt(Stream sourceStream, Stream decryptedStream)
        {
            var itms = CMS.GetRecipients(sourceStream);
            X509Certificate2 cert = null;
            foreach (var itm in itms)
            {
                // The first recipient with a certificate in the personal store wins; the remaining
                // recipients are not tried.
                cert = CertLocator.FindMyCert(itm);
                if (cert != null) break;
            }

            if (cert == null) throw new CryptoServiceException("Не удалось найти сертификат в хранилище Личные, подходящий для расшифрования.");

            // The source has just been passed to CMS.GetRecipients, so it is rewound before being
            // read again; a stream that cannot seek throws NotSupportedException here.
            sourceStream.Seek(0, SeekOrigin.Begin);
            CMS.Decrypt(cert, sourceStream, decryptedStream, null);
        }

        public override void DecryptWithPriority(Stream sourceStream, Stream decryptedStream,
            IEnumerable<X509Certificate2> priorityCerts)
        {
            var certIssuerSerials = CMS.GetRecipients(sourceStream);

            Action<X509Certificate2> action = cert =>
            {
                // Each run restarts from the beginning of the source and empties the output, so
                // repeated attempts with different certificates never mix their output.
                sourceStream.Seek(0, SeekOrigin.Begin);
                decryptedStream.SetLength(0);

                CMS.Decrypt(cert, sourceStream, decryptedStream, null);
            };

            CryptoHelper.DecryptWithPriority(certIssuerSerials, action, priorityCerts);
        }

        public override byte[] GetSign(Stream data, string signerThumbprint, Oid digestAlgorithmOid)
        {
            var certificateToSign = CertLocator.FindMyCert(signerThumbprint);
            using (var result = new MemoryStream())
            {
                // The signature is written into a memory buffer that is returned as bytes;
                // EndCertOnly embeds only the signer's certificate, which the base class's GetCert
                // can then read directly.
                CMS.Sign(certificateToSign, data, result, true, X509IncludeOption.EndCertOnly, null);
                result.Flush();
                return result.ToArray();
            }
        }

        public override byte[] AddSign(Stream data, byte[] signedCms, string signerThumbprint, Oid digestAlgorithmOid)
        {
            // Fails with CryptoServiceException when the personal store has no certificate with
            // this thumbprint, before CMS is called.
            var certificateToSign = GetMyCert(signerThumbprint);
            // The existing signature bytes are exposed to CMS.AddSign as a stream, which is
            // disposed once the combined signature has been returned.
            using (var sign = signedCms.AsStream())
            {
                return CMS.AddSign(sign, data, certificateToSign, X509IncludeOption.EndCertOnly, null);
            }
        }

        public override void VerifySign(System.IO.Stream data, System.IO.Stream signature,
            ref System.Security.Cryptography.X509Certificates.X509Certificate2 signatureCert)
        {
            // Both streams are rewound before verification and again afterwards, so the caller can
            // read them from the start.
            data.Position = 0;
            signature.Position = 0;
            // Cleared first, so the value it holds afterwards is whatever CMS.Verify assigns for
            // this signature, not the caller's earlier value.
            signatureCert = null;
            CMS.Verify(ref signatureCert, signature, data, true, null);
            data.Position = 0;
            signature.Position = 0;
        }

        public override byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid)
        {
            throw new NotSupportedException();
        }

        public override byte[] GetSignByHash(byte[] originalDataHash, string certThumbprint, Oid digestAlgorithmOid,
            Oid signatureAlgorithmOid)
        {
            throw new NotSupportedException();
        }

        public override X509Certificate2[] GetCertsFromSign(Stream sign)
        {
            // Uses the base class's helper, so signers are resolved from the embedded certificate
            // or by an address-book issuer/serial lookup, the same as in the array-based service.
            return GetCertificates(sign);
        }

        private void EnsureCertificate(X509Certificate2 certificate, string thumbprint)
        {
            if (certificate == null) throw new CryptoServiceException("Не найден сертификат с отпечатком {0}.", thumbprint);
        }

        private X509Certificate2 GetMyCert(string certThumbprint)
        {
            var cert = CertLocator.FindMyCert(certThumbprint);
            EnsureCertificate(cert, certThumbprint);
            return cert;
        }
    }
}
