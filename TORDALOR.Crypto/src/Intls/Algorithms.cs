/*
 * Maps digest OIDs to .NET hash algorithms and keeps GOST keys and digests out of paths that only
 * .NET's own providers serve. Every public entry checks for GOST first, so a GOST OID fails with a
 * GostProviderNotAvailableException that names the operation, not with an unsupported-algorithm
 * error.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GostCryptography.Base;
using TORDALOR.Crypto.Resources;

namespace TORDALOR.Crypto.Intls
{
    /// <summary>
    /// Алгоритмы по OID: стандартные выполняются средствами .NET, алгоритмы ГОСТ требуют
    /// криптопровайдера ГОСТ.
    /// </summary>
    internal static class Algorithms
    {
        public static readonly Oid Sha256 = new Oid("2.16.840.1.101.3.4.2.1");

        /// <summary>
        /// Алгоритм из российской ветви OID (1.2.643) - ГОСТ.
        /// </summary>
        public static bool IsGost(string oid)
        {
            // The trailing dot matches only OIDs below 1.2.643, not that prefix alone or one such
            // as 1.2.6430; null yields false.
            return oid != null && oid.StartsWith("1.2.643.", System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Операцию с ключом ГОСТ выполнить нельзя: провайдер ГОСТ недоступен.
        /// </summary>
        public static void EnsureNotGost(X509Certificate2 certificate, string operation)
        {
            // Checks the OID of the certificate's public key algorithm, so the test concerns the
            // key type, not the algorithm the certificate itself was signed with.
            if (IsGost(certificate.PublicKey.Oid.Value)) throw new GostProviderNotAvailableException(operation);
        }

        public static void EnsureNotGost(string oid, string operation)
        {
            if (IsGost(oid)) throw new GostProviderNotAvailableException(operation);
        }

        public static HashAlgorithmName GetHashAlgorithmName(string digestOid)
        {
            EnsureNotGost(digestOid, Text.HashOperation);
            switch (digestOid)
            {
                case "1.3.14.3.2.26": return HashAlgorithmName.SHA1;
                case "2.16.840.1.101.3.4.2.1": return HashAlgorithmName.SHA256;
                case "2.16.840.1.101.3.4.2.2": return HashAlgorithmName.SHA384;
                case "2.16.840.1.101.3.4.2.3": return HashAlgorithmName.SHA512;
                case "1.2.840.113549.2.5": return HashAlgorithmName.MD5;
                default: throw new CryptographicException(string.Format(Text.UnsupportedAlgorithm, digestOid));
            }
        }

        public static HashAlgorithm CreateHashAlgorithm(string digestOid)
        {
            var name = GetHashAlgorithmName(digestOid);
            if (name == HashAlgorithmName.SHA1) return SHA1.Create();
            if (name == HashAlgorithmName.SHA256) return SHA256.Create();
            if (name == HashAlgorithmName.SHA384) return SHA384.Create();
            if (name == HashAlgorithmName.SHA512) return SHA512.Create();
            // Only MD5 reaches here, since GetHashAlgorithmName throws for every OID outside its
            // five cases; the caller disposes the returned instance.
            return MD5.Create();
        }
    }
}
