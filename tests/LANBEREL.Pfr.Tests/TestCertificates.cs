using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using LANBEREL.Utility.Crypto;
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

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// Self-signed certificates made for the tests (RSA with its private key, GOST public only) and a
    /// certificate locator that finds them in memory instead of the Windows store.
    /// </summary>
    internal static class TestCertificates
    {
        private static readonly SecureRandom Random = new SecureRandom();

        public static X509Certificate2 Rsa(string subject)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(Random, 2048));
            var keys = generator.GenerateKeyPair();
            var certificate = Issue(subject, keys.Public, new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, Random));

            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry(subject, new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new System.IO.MemoryStream())
            {
                store.Save(pfx, "test".ToCharArray(), Random);
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }

        public static X509Certificate2 Gost(string subject)
        {
            var generator = new ECKeyPairGenerator("ECGOST3410");
            generator.Init(new ECKeyGenerationParameters(CryptoProObjectIdentifiers.GostR3410x2001CryptoProA, Random));
            var keys = generator.GenerateKeyPair();
            var certificate = Issue(subject, keys.Public, new Asn1SignatureFactory("GOST3411WITHECGOST3410", keys.Private, Random));
            return new X509Certificate2(certificate.GetEncoded());
        }

        private static Org.BouncyCastle.X509.X509Certificate Issue(string subject, AsymmetricKeyParameter publicKey, ISignatureFactory signer)
        {
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=" + subject);
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(publicKey);
            return generator.Generate(signer);
        }
    }

    internal class MemoryCertificateLocator : CertificateLocator
    {
        private readonly List<X509Certificate2> _my;
        private readonly List<X509Certificate2> _addressBook;

        public MemoryCertificateLocator(IEnumerable<X509Certificate2> my, IEnumerable<X509Certificate2> addressBook)
        {
            _my = my.ToList();
            _addressBook = addressBook.ToList();
        }

        public override X509Certificate2 FindAddressBookCert(string thumbprint)
        {
            return _addressBook.FirstOrDefault(c => c.Thumbprint == thumbprint);
        }

        public override X509Certificate2 FindAddressBookCert(X509IssuerSerial issuerSerial)
        {
            return _addressBook.FirstOrDefault(c => Matches(c, issuerSerial));
        }

        public override X509Certificate2 FindMyCert(string thumbprint)
        {
            return _my.FirstOrDefault(c => c.Thumbprint == thumbprint);
        }

        public override X509Certificate2 FindMyCert(X509IssuerSerial issuerSerial, bool throwIfMoreThanOne = true)
        {
            return _my.FirstOrDefault(c => Matches(c, issuerSerial));
        }

        public override void PutCertificateIntoStore(X509Certificate2 cert, string storeName, StoreLocation storeLocation)
        {
            _addressBook.Add(cert);
        }

        private static bool Matches(X509Certificate2 certificate, X509IssuerSerial issuerSerial)
        {
            return string.Equals(certificate.SerialNumber, issuerSerial.SerialNumber, StringComparison.OrdinalIgnoreCase)
                   && certificate.Issuer == issuerSerial.IssuerName;
        }
    }
}
