/*
 * Generates fresh key pairs and self-signed certificates with BouncyCastle at run time and returns
 * them as X509Certificate2 objects. Both kinds go through Issue, which uses one name as both
 * issuer and subject and signs with the factory it is given. The RSA certificate passes through an
 * in-memory PKCS#12 store so that its private key comes along. The GOST certificate is loaded from
 * its DER encoding and holds only the public key.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.CryptoPro;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace LANBEREL.Tests
{
    /// <summary>
    /// Self-signed certificates made for the tests: RSA with its private key, GOST public only
    /// (compiled into the test projects that need them).
    /// </summary>
    internal static class TestCertificates
    {
        /// <summary>
        /// One shared generator feeds key generation, signing and the PKCS#12 save.
        /// </summary>
        private static readonly SecureRandom Random = new SecureRandom();

        public static X509Certificate2 Rsa(string subject)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(Random, 2048));
            var keys = generator.GenerateKeyPair();
            var certificate = Issue(subject, keys.Public, new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, Random));

            var store = new Pkcs12StoreBuilder().Build();
            // The key entry is stored under the subject as its alias, with the certificate as a
            // one-element chain.
            store.SetKeyEntry(subject, new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "test".ToCharArray(), Random);
                // The bytes are loaded with the same password used to save them, and Exportable
                // lets a test export the private key again.
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }

        public static X509Certificate2 Gost(string subject)
        {
            var generator = new ECKeyPairGenerator("ECGOST3410");
            // The keys use the CryptoPro A parameter set of GOST R 34.10-2001.
            generator.Init(new ECKeyGenerationParameters(CryptoProObjectIdentifiers.GostR3410x2001CryptoProA, Random));
            var keys = generator.GenerateKeyPair();
            var certificate = Issue(subject, keys.Public, new Asn1SignatureFactory("GOST3411WITHECGOST3410", keys.Private, Random));
            // Only the DER encoding is passed, so no private key is attached.
            return new X509Certificate2(certificate.GetEncoded());
        }

        private static Org.BouncyCastle.X509.X509Certificate Issue(string subject, AsymmetricKeyParameter publicKey, ISignatureFactory signer)
        {
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=" + subject);
            // The serial number is the current local tick count.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // Validity starts one day back and runs one year ahead, so the certificate is already
            // valid when it is used.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(publicKey);
            return generator.Generate(signer);
        }
    }
}
