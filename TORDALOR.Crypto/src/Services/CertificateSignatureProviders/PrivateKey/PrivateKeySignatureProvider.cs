/*
 * Produces raw RSA PKCS #1 v1.5 signatures: SignData hashes the input with the algorithm chosen by
 * digestOid and hands the digest to SignHash, which signs it with the certificate's private key.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto.Intls;
using TORDALOR.Crypto.Resources;

namespace TORDALOR.Crypto.Services.CertificateSignatureProviders.PrivateKey
{
    /// <summary>
    /// Подпись закрытым ключом сертификата без обертки CMS. Выполняется для ключей RSA
    /// (PKCS #1 v1.5); ключ ГОСТ требует провайдера ГОСТ.
    /// </summary>
    internal static class PrivateKeySignatureProvider
    {
        public static byte[] SignHash(X509Certificate2 certificate, byte[] hash, string digestOid)
        {
            Algorithms.EnsureNotGost(certificate, Text.SignOperation);
            // The hash must already come from the algorithm that digestOid names, since that name
            // decides the digest identifier embedded in the PKCS #1 signature.
            var hashAlgorithm = Algorithms.GetHashAlgorithmName(digestOid);
            using (var rsa = certificate.GetRSAPrivateKey())
            {
                // GetRSAPrivateKey returns null when the certificate has no private key or its key
                // is not RSA.
                if (rsa == null) throw new CryptographicException(string.Format(Text.NoPrivateKey, certificate.Thumbprint));
                return rsa.SignHash(hash, hashAlgorithm, RSASignaturePadding.Pkcs1);
            }
        }

        public static byte[] SignData(X509Certificate2 certificate, byte[] data, string digestOid)
        {
            Algorithms.EnsureNotGost(certificate, Text.SignOperation);
            using (var hashAlgorithm = Algorithms.CreateHashAlgorithm(digestOid))
            {
                return SignHash(certificate, hashAlgorithm.ComputeHash(data), digestOid);
            }
        }
    }
}
