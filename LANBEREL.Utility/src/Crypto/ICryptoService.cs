/*
 * Declares stream encryption and decryption by thumbprint or by certificate priority, detached
 * signing and co-signing, verification, hashing and signing of a precomputed hash. Algorithms are
 * identified by OID.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Шифрование, расшифровка и подпись потоков (см. <see cref="CryptoService"/>)
    /// </summary>
    public interface ICryptoService
    {
        CertificateLocator CertLocator { get; }

        void Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints, AlgorithmIdentifier encodeAlgorithm);

        void Decrypt(Stream sourceStream, Stream decryptedStream, string decryptThumbprint);

        void Decrypt(Stream sourceStream, Stream decryptedStream);

        void DecryptWithPriority(Stream sourceStream, Stream decryptedStream, IEnumerable<X509Certificate2> priorityCerts);

        byte[] GetSign(Stream data, string signerThumbprint, Oid digestAlgorithmOid);

        byte[] AddSign(Stream data, byte[] signedCms, string signerThumbprint, Oid digestAlgorithmOid);

        /// <summary>
        /// signatureCert is passed by ref, so an implementation can read a certificate the caller
        /// supplies and also give one back in the same variable.
        /// </summary>
        void VerifySign(Stream data, Stream signature, ref X509Certificate2 signatureCert);

        byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid);

        /// <summary>
        /// The hash comes in ready-made; its digest OID is passed alongside it.
        /// </summary>
        byte[] GetSignByHash(byte[] originalDataHash, string certThumbprint, Oid digestAlgorithmOid, Oid signatureAlgorithmOid);

        X509Certificate2[] GetCertsFromSign(Stream sign);
    }
}
