/*
 * Covers how a declaration is packed for upload: it is signed, the signature is zipped as one
 * entry named after the file, and the zip is encrypted for every receiver. One test runs the real
 * package factory with certificates made on the spot and opens the package as each receiver.
 * Others plug delegates into the factory to capture what gets signed and encrypted, or to show
 * that missing certificates are refused before either step runs. A last test covers the lazily
 * loaded licence list of a connection, and Rsa is shared with the certificate update tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Fsrar.Transport.Packaging;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using TORDALOR.Crypto;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    public class FsrarTransportTests
    {
        private const string FileName = "R1_0000000001_20240101.xml";
        private static readonly byte[] Declaration = Encoding.UTF8.GetBytes("<Файл ВерсФорм=\"4.31\"><Документ КНД=\"1110061\"/></Файл>");

        private static IDocument Document(byte[] content)
        {
            return new DocumentEntity(s => s.Write(content, 0, content.Length), () => new ISignature[0]) { FileName = FileName };
        }

        [Fact]
        public void Declaration_PackedForUpload_OpensForEachReceiverToTheSignedDeclaration()
        {
            var ceo = Rsa("CEO");
            var fsrar = Rsa("FSRAR");
            var authority = Rsa("Authority");

            // One signer and two receivers; the name gains .sig, .zip and .enc in that order.
            var package = new TransportFacade(new PackageFactory()).CreateContainer(Document(Declaration), new[] { ceo }, new[] { fsrar, authority });

            Assert.Equal(FileName + ".sig.zip.enc", package.ContainerName);
            foreach (var receiver in new[] { fsrar, authority })
            {
                var zip = new MemoryStream();
                // Each receiver decrypts with its own private key, so success for both shows the
                // package is encrypted for both.
                CMS.Decrypt(receiver, new MemoryStream(package.ContainerData), zip);
                zip.Position = 0;
                using (var archive = new ZipFile(zip))
                {
                    var entry = Assert.Single(archive.Cast<ZipEntry>());
                    Assert.Equal(FileName + ".sig", entry.Name);
                    var signed = new MemoryStream();
                    archive.GetInputStream(entry).CopyTo(signed);
                    signed.Position = 0;

                    X509Certificate2 signer = null;
                    var content = new MemoryStream();
                    // signer starts null and is filled in from the signature, which must be the
                    // CEO's over exactly the declaration bytes.
                    CMS.Verify(ref signer, signed, content, false);
                    Assert.Equal(ceo.Thumbprint, signer.Thumbprint);
                    Assert.Equal(Declaration, content.ToArray());
                }
            }
        }

        [Fact]
        public void Upload_WithoutSignerOrReceivers_IsRefusedBeforeAnythingIsSignedOrEncrypted()
        {
            var used = false;
            // The delegates only set used, so it stays false only if both refusals come before
            // signing and encrypting.
            var facade = new TransportFacade(new PackageFactory((c, i, o) => used = true, (c, i, o) => used = true));
            var certificate = Rsa("CEO");

            // Assert.Throws matches the exact type, so these refusals must throw System.Exception
            // itself, not a subclass.
            var noSigner = Assert.Throws<Exception>(() => facade.CreateContainer(Document(Declaration), new X509Certificate2[0], new[] { certificate }));
            var noReceivers = Assert.Throws<Exception>(() => facade.CreateContainer(Document(Declaration), new[] { certificate }, null));

            Assert.Equal("Не указаны сертификаты подписи.", noSigner.Message);
            Assert.Equal("Не указаны сертификаты шифрования.", noReceivers.Message);
            Assert.False(used);
        }

        [Fact]
        public void Package_SignsTheWholeContentEvenWhenItWasRead_AndEncryptsTheZipOfTheSignature()
        {
            byte[] signedInput = null;
            byte[] encryptedInput = null;
            var signature = new byte[] { 1, 2, 3 };
            var encrypted = new byte[] { 9, 8, 7 };
            var factory = new PackageFactory(
                (certificates, input, output) => { signedInput = ReadAll(input); output.Write(signature, 0, signature.Length); },
                (certificates, input, output) => { encryptedInput = ReadAll(input); output.Write(encrypted, 0, encrypted.Length); });
            var document = Document(Declaration);
            // The content is moved to its end first, yet signedInput must still equal the whole
            // declaration.
            document.Content.Seek(0, SeekOrigin.End);
            var certificate = Rsa("CEO");

            string name;
            var package = factory.CreatePackage(document, new[] { certificate }, new[] { certificate }, out name);

            Assert.Equal(Declaration, signedInput);
            Assert.Equal(encrypted, package);
            // What was encrypted must be a zip with one entry, named after the file plus .sig,
            // that holds exactly the signature bytes.
            using (var archive = new ZipFile(new MemoryStream(encryptedInput)))
            {
                var entry = Assert.Single(archive.Cast<ZipEntry>());
                Assert.Equal(FileName + ".sig", entry.Name);
                Assert.Equal(signature, ReadAll(archive.GetInputStream(entry)));
            }
        }

        [Fact]
        public void ConnectionLicences_LoadOnce_AddToTheStoredOnes_AndAreRemovedByIdentifier()
        {
            var loads = 0;
            var stored = new LicenseEntity { Identifier = Guid.NewGuid(), Series = "А", SerialNumber = "000001", TypeCode = "01" };
            // The licence loader counts its calls; the areas loader returns an empty list.
            var connection = new ConnectionEntity(() => { loads++; return new List<ILicense> { stored }; }, () => new List<IActivityArea>());

            Assert.False(connection.IsLicensesChanged);
            var added = connection.AddLicense("Б", "000002", "02");
            // This is a new entity carrying only the stored identifier, so the removal must match
            // by identifier, not by reference.
            connection.RemoveLicense(new LicenseEntity { Identifier = stored.Identifier });

            Assert.True(connection.IsLicensesChanged);
            Assert.Equal(new ILicense[] { added }, connection.Licenses);
            // Adding, removing and reading the list together ran the loader only once.
            Assert.Equal(1, loads);
        }

        /// <summary>
        /// Copies from the stream's current position to its end.
        /// </summary>
        private static byte[] ReadAll(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        /// <summary>
        /// A self-signed RSA certificate with its private key.
        /// </summary>
        internal static X509Certificate2 Rsa(string subject)
        {
            var random = new SecureRandom();
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(random, 2048));
            var pair = keys.GenerateKeyPair();
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=" + subject);
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            // Issuer and subject are the same name, which makes the certificate self-signed.
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // Valid from a day before now to a year after, so the certificate is within its
            // validity period when used.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private, random));

            // The certificate is packed into a PKCS#12 blob and loaded back, because that is how
            // X509Certificate2 gets the private key along with the certificate. Exportable lets
            // the key be exported again, and the password only has to match between save and load.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry(subject, new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "test".ToCharArray(), random);
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }
    }
}
