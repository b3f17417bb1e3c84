/*
 * Implements the CryptoService operations with the .NET EnvelopedCms and SignedCms classes, which
 * work on whole byte arrays. Every input stream is read fully into memory and processed, and the
 * encoded result is written to the output stream or returned. Recipients for encryption are looked
 * up in either store through FindCert; decryption and signing certificates come only from the
 * personal store. Listing recipients, hashing and signing a hash are delegated to the
 * TORDALOR.Crypto CMS class, and the order of priority decryption is left to CryptoHelper, which
 * receives a callback that performs one decryption attempt.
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
    /// Основанная на стандартном pkcs механике алгоритмов
    /// </summary>
    public class StandardPkcsCryptoService : CryptoService
    {
        /// <summary>
        /// Создает экземпляр класса
        /// </summary>
        /// <param name="certLocator">Объект поиска сертификатов</param>
        public StandardPkcsCryptoService(CertificateLocator certLocator) : base(certLocator)
        {
        }

        public override void Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints,
            AlgorithmIdentifier encodeAlgorithm)
        {
            var recipients = new CmsRecipientCollection();

            foreach (var certThumbprint in certThumbprints)
            {
                // Each recipient may be in the personal store or the address book; the first
                // thumbprint without a certificate aborts the whole call before anything is
                // written.
                var cert = CertLocator.FindCert(certThumbprint);
                EnsureCertificate(cert, certThumbprint);
                // Recipients are identified by issuer and serial number, which is the information
                // the thumbprint-free Decrypt overloads read back through CMS.GetRecipients to
                // pick a personal certificate.
                recipients.Add(new CmsRecipient(SubjectIdentifierType.IssuerAndSerialNumber, cert));
            }

            // Reached only for an empty thumbprint array, because a missing certificate has
            // already thrown inside the loop.
            if (recipients.Count == 0) throw new CryptoServiceException("Не указано ни одного сертификата шифрования.");

            // A ContentInfo built without an OID wraps the bytes as plain data; the whole source
            // is held in memory during encryption.
            var cms = new EnvelopedCms(new ContentInfo(sourceStream.ReadAllBytes()), encodeAlgorithm);
            cms.Encrypt(recipients);
            cryptedStream.WriteData(cms.Encode());
        }

        public override void Decrypt(Stream sourceStream, Stream decryptedStream, string decryptThumbprint)
        {
            // Only the personal store is searched, because decryption needs the private key, which
            // an address-book copy lacks.
            var cert = CertLocator.FindMyCert(decryptThumbprint);
            EnsureCertificate(cert, decryptThumbprint);

            var cms = new EnvelopedCms();
            cms.Decode(sourceStream.ReadAllBytes());
            cms.Decrypt(new X509Certificate2Collection(cert));
            decryptedStream.WriteData(cms.ContentInfo.Content);
        }

        public override void Decrypt(Stream sourceStream, Stream decryptedStream)
        {
            // Recipients are tried in the order returned, and the first one found in the personal
            // store is used; the remaining ones are not tried, even if decryption with the chosen
            // certificate fails.
            var itms = CMS.GetRecipients(sourceStream);
            X509Certificate2 cert = null;
            foreach (var itm in itms)
            {
                cert = CertLocator.FindMyCert(itm);
                if (cert != null) break;
            }

            // Also thrown when the message lists no recipients at all.
            if (cert == null) throw new CryptoServiceException("Не удалось найти сертификат в хранилище Личные, подходящий для расшифрования.");

            var cms = new EnvelopedCms();
            cms.Decode(sourceStream.ReadAllBytes());
            cms.Decrypt(new X509Certificate2Collection(cert));
            decryptedStream.WriteData(cms.ContentInfo.Content);
        }

        public override void DecryptWithPriority(Stream sourceStream, Stream decryptedStream,
            IEnumerable<X509Certificate2> priorityCerts)
        {
            var certIssuerSerials = CMS.GetRecipients(sourceStream);

            Action<X509Certificate2> action = cert =>
            {
                // Rewinding the source and truncating the output make every run of the callback
                // independent of earlier runs, so it can be repeated with another certificate
                // without mixing partial output.
                sourceStream.Seek(0, SeekOrigin.Begin);
                decryptedStream.SetLength(0);
                var cms = new EnvelopedCms();
                cms.Decode(sourceStream.ReadAllBytes());
                cms.Decrypt(new X509Certificate2Collection(cert));
                decryptedStream.WriteData(cms.ContentInfo.Content);
            };

            // The recipient list, the single-attempt callback and the caller's preferred
            // certificates are all handed to CryptoHelper, which decides which certificates the
            // callback is run with.
            CryptoHelper.DecryptWithPriority(certIssuerSerials, action, priorityCerts);
        }

        public override byte[] GetSign(Stream data, string signerThumbprint, Oid digestAlgorithmOid)
        {
            var contentInfo = new ContentInfo(data.ReadAllBytes());
            var signer = GetCmsSigner(signerThumbprint, digestAlgorithmOid);
            // detached is true: the signature covers the content, but the encoded result holds
            // only the signature, so later verification needs the same data.
            var signedCms = new SignedCms(contentInfo, true);
            // silent is false, so a private key protected by a PIN may show a prompt to the user.
            signedCms.ComputeSignature(signer, false);
            return signedCms.Encode();
        }

        public override byte[] AddSign(Stream data, byte[] signedCms, string signerThumbprint, Oid digestAlgorithmOid)
        {
            var contentInfo = new ContentInfo(data.ReadAllBytes());
            var signed = new SignedCms(contentInfo, true);
            // The existing detached signature is decoded against the same content, so the new
            // signer signs identical bytes and the re-encoded result carries the old and new
            // signers together.
            signed.Decode(signedCms);
            var signer = GetCmsSigner(signerThumbprint, digestAlgorithmOid);
            signed.ComputeSignature(signer, false);
            return signed.Encode();
        }

        public override void VerifySign(System.IO.Stream data, System.IO.Stream signature,
            ref System.Security.Cryptography.X509Certificates.X509Certificate2 signatureCert)
        {
            var contentInfo = new ContentInfo(data.ReadAllBytes());
            var signed = new SignedCms(contentInfo, true);
            signed.Decode(signature.ReadAllBytes());
            // The first resolved signer certificate is returned to the caller through the ref
            // parameter and also supplied as the extra store for the check.
            signatureCert = GetCertificates(CertLocator, signed)[0];
            // verifySignatureOnly is true, so only the cryptographic signature is checked; the
            // certificate chain is not built or validated, and an expired or untrusted certificate
            // still passes.
            signed.CheckSignature(new X509Certificate2Collection(signatureCert), true);
        }

        public override X509Certificate2[] GetCertsFromSign(Stream sign)
        {
            return GetCertificates(sign);
        }

        public override byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid)
        {
            return CMS.ComputeHash(content, digestAlgorithmOid);
        }

        public override byte[] GetSignByHash(byte[] originalDataHash, string certThumbprint, Oid digestAlgorithmOid,
            Oid signatureAlgorithmOid)
        {
            var certificate = CertLocator.FindMyCert(certThumbprint);
            // The digest and signature algorithms are passed to CMS.SignHash as their dotted OID
            // strings.
            return CMS.SignHash(originalDataHash, certificate, digestAlgorithmOid.Value, signatureAlgorithmOid.Value);
        }

        private void EnsureCertificate(X509Certificate2 certificate, string thumbprint)
        {
            if (certificate == null) throw new CryptoServiceException("Не найден сертификат с отпечатком {0}.", thumbprint);
        }

        private CmsSigner GetCmsSigner(string certThumbprint, Oid digestAlgorithmOid)
        {
            var certificate = CertLocator.FindMyCert(certThumbprint);
            EnsureCertificate(certificate, certThumbprint);

            // Only the signer's own certificate is embedded, which lets the base class's GetCert
            // resolve it without a store lookup; a signing-time attribute is added to the signed
            // attributes.
            return new CmsSigner(certificate)
            {
                IncludeOption = X509IncludeOption.EndCertOnly,
                DigestAlgorithm = digestAlgorithmOid,
                SignedAttributes = {new Pkcs9SigningTime()}
            };
        }
    }
}
