/*
 * Builds pension-fund transport packages with test RSA certificates, zips them and reopens them.
 * BuildReportPackage adds one ADV_6_2 report encrypted for the department and signed by the
 * insurer, then the description and specification documents; Zip turns the package stream into
 * bytes, and Open loads them back with the department certificate. Nested classes cover damaged
 * archives, document-type conversions, the builder chosen for an exchange and version, and the
 * text formats of versions, dates, GUIDs and registration numbers. The GOST test expects
 * encryption and signing to fail with GostProviderNotAvailableException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GostCryptography.Base;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.Transport.Packaging.Builders;
using LANBEREL.Utility.Crypto;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    public class PackageTests
    {
        /// <summary>
        /// The sender's registration number. The opened package reports it as SenderID, and the
        /// description as OrganizationNumber.
        /// </summary>
        private const string RegNumber = "087-001-123456";
        /// <summary>
        /// The department code. The opened package reports it as RecepientID.
        /// </summary>
        private const string PfrCode = "087-001";
        /// <summary>
        /// Encoded in windows-1251, matching its XML declaration. The round-trip test compares the
        /// decrypted content byte for byte with this array.
        /// </summary>
        private static readonly byte[] Report = Encoding.GetEncoding(1251).GetBytes(
            "<?xml version=\"1.0\" encoding=\"windows-1251\"?><ФайлПФР><ИмяФайла>PFR-700-Y-2024-ORG-087-001-123456.XML</ИмяФайла></ФайлПФР>");

        /// <summary>
        /// Static RSA certificates shared by every test, the nested classes included, through
        /// Crypto and Open.
        /// </summary>
        private static readonly X509Certificate2 Insurer = TestCertificates.Rsa("Страхователь");
        private static readonly X509Certificate2 PfrDepartment = TestCertificates.Rsa("УПФР 087-001");

        private static ICryptoService Crypto(params X509Certificate2[] addressBook)
        {
            // Both test certificates go in the locator's first list. The second list is whatever
            // the test passes, and Crypto() passes none.
            return new StreamPkcsCryptoService(new MemoryCertificateLocator(new[] { Insurer, PfrDepartment }, addressBook));
        }

        private static IPackageBuilder ReportBuilder(ICryptoService crypto, PackageVersion version = PackageVersion.Ver_1_0)
        {
            var company = PfrCompanyInfo.GetOrgCompany("7701000000", "770101001", RegNumber, "ООО Ромашка");
            // An information exchange from the company as abonent to the department code as PFR.
            // The 3, the version and the sender system name are passed through unchanged.
            return new PackageFactory(crypto).GetBuilder(ExchangeType.Information, TransactionType.Information, company,
                ParticipantRole.Abonent, PfrCode, ParticipantRole.PFR, 3, version, Constants.DefaultSenderSystemName);
        }

        /// <summary>
        /// The report is zipped, encrypted for the department and signed by the insurer, as the
        /// package manager does it; the description and its signature close the package.
        /// </summary>
        private static IPackage BuildReportPackage(ICryptoService crypto, out IPackageFile report)
        {
            var builder = ReportBuilder(crypto);
            // The department thumbprint names whom the report is encrypted for. The returned file
            // is then signed by the insurer as CEO.
            report = builder.AddDocument(new MemoryStream(Report), true, "PFR-700-Y-2024.XML", ContentType.Xml,
                PFRDocumentType.ADV_6_2.ConvertToDocumentType(), PFRDocumentType.ADV_6_2, true, true, PfrDepartment.Thumbprint, false);
            ((PackageFile)report).AddSign(Insurer.Thumbprint, SignerRole.CEO);
            // The description and specification documents are added last, signed by the insurer as
            // CEO for the department.
            builder.AddDescriptionAndSpecDocuments(SignerRole.CEO, Insurer.Thumbprint, PfrDepartment.Thumbprint, null, null, PFRLetterKind.None);
            return builder.Package;
        }

        private static byte[] Zip(IPackage package)
        {
            // GetStream yields the package archive. Copying it to a MemoryStream gives bytes that
            // tests can reopen, cut short or rewrite.
            using (var stream = package.GetStream())
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        private static Package Open(byte[] zip, ICryptoService crypto)
        {
            // Loads the archive with PfrDepartment as the certificate to open it with. The boolean
            // flags are passed as they stand.
            return Package.Load(new MemoryStream(zip), true, true, false, crypto, PfrDepartment);
        }

        [Fact]
        public void ReportPackageFromTheFactoryBuilderOpensWithItsDescribedSignedFiles()
        {
            var crypto = Crypto(PfrDepartment, Insurer);
            IPackageFile report;
            var built = BuildReportPackage(crypto, out report);

            // Reopened from the zipped bytes rather than from the built object, so every value
            // below is read back from the archive.
            var package = Open(Zip(built), crypto);

            Assert.Equal(built.ExchangeID, package.ExchangeID);
            Assert.Equal(ExchangeType.Information, package.ExchangeType);
            Assert.Equal(TransactionType.Information, package.TransactionType);
            Assert.Equal(PackageVersion.Ver_1_0, package.Version);
            Assert.Equal(RegNumber, package.SenderID);
            Assert.Equal(PfrCode, package.RecepientID);
            Assert.True(package.GetDescriptionSignatureFile().Verify(false));

            var document = package.GetFileByDocID(report.ID);
            // The decrypted content equals the original bytes, and ADV_6_2 comes back as the
            // PackageADV document type.
            Assert.Equal(Report, document.Content);
            Assert.Equal(DocumentType.PackageADV, document.DocumentType);
            var signature = Assert.Single(document.Signatures);
            Assert.Equal(SignerRole.CEO, signature.Role);
            Assert.True(signature.Verify(false));

            // The description document is parsed as XML. It must list exactly one pack, whose ID
            // and name match the added report.
            var inventory = MiscUtil.PackageFileToXml<DocumentsDescriptionXml>(package.FirstDocumentOfType(DocumentType.Description));
            Assert.Equal(RegNumber, inventory.OrganizationNumber);
            var pack = Assert.Single(inventory.Packs);
            Assert.Equal(report.ID, pack.DocumentID);
            Assert.Equal("PFR-700-Y-2024.XML", pack.FileName);
        }

        [Fact]
        public void GostCertificatesAreRefusedForEncryptionAndSigning()
        {
            var gostDepartment = TestCertificates.Gost("УПФР 087-001 ГОСТ");
            var gostSigner = TestCertificates.Gost("Руководитель ГОСТ");
            var crypto = new StreamPkcsCryptoService(new MemoryCertificateLocator(new[] { gostSigner }, new[] { gostDepartment }));
            var builder = ReportBuilder(crypto);

            // Encrypting for a GOST certificate throws a PFRException that wraps
            // GostProviderNotAvailableException, and the package is left with no files.
            var encrypting = Assert.Throws<PFRException>(() => builder.AddDocument(new MemoryStream(Report), true, "PFR.XML", ContentType.Xml,
                DocumentType.PackageADV, PFRDocumentType.ADV_6_2, true, true, gostDepartment.Thumbprint, false));
            Assert.IsType<GostProviderNotAvailableException>(encrypting.InnerException);
            Assert.Empty(builder.Package.PackageFiles);

            // Added without encryption and with a null recipient, so the add succeeds. The GOST
            // failure then comes from signing alone, which leaves no signatures.
            var report = (PackageFile)builder.AddDocument(new MemoryStream(Report), true, "PFR.XML", ContentType.Xml,
                DocumentType.PackageADV, PFRDocumentType.ADV_6_2, true, false, null, false);
            var signing = Assert.Throws<PFRException>(() => report.AddSign(gostSigner.Thumbprint, SignerRole.CEO));
            Assert.IsType<GostProviderNotAvailableException>(signing.InnerException);
            Assert.Empty(report.Signatures);
        }

        [Fact]
        public void HashOnlyFileSignedBeforeZipIsSignedOverTheHashOfItsContent()
        {
            // Arbitrary bytes. They matter only through the mock setups that match them.
            var hash = new byte[] { 1, 2, 3 };
            var sign = new byte[] { 4, 5, 6 };
            var crypto = new Mock<ICryptoService>();
            crypto.Setup(c => c.CertLocator).Returns(new MemoryCertificateLocator(new[] { Insurer }, new X509Certificate2[0]));
            // The hash is returned only for the exact report bytes, and the signature only for
            // that hash and the insurer's thumbprint. Getting sign back shows that AddSign hashed
            // the content and signed the hash.
            crypto.Setup(c => c.ComputeHash(It.Is<byte[]>(b => b.SequenceEqual(Report)), It.IsAny<System.Security.Cryptography.Oid>())).Returns(hash);
            crypto.Setup(c => c.GetSignByHash(hash, Insurer.Thumbprint, It.IsAny<System.Security.Cryptography.Oid>(), It.IsAny<System.Security.Cryptography.Oid>())).Returns(sign);
            var report = new PackageFile(ContentType.Xml, DocumentType.PackageADV, crypto.Object) { Content = Report, StoreOnlyHashOfOriginalContent = true };

            Assert.Equal(sign, report.AddSign(Insurer.Thumbprint, SignerRole.CEO).Content);
        }

        public class DamagedPackages
        {
            [Fact]
            public void TruncatedArchiveFailsToLoad()
            {
                var crypto = Crypto(PfrDepartment, Insurer);
                IPackageFile report;
                var zip = Zip(BuildReportPackage(crypto, out report));

                // Half of the archive is kept. Open wraps the underlying read failure in a
                // PFRException with an inner exception.
                var error = Assert.Throws<PFRException>(() => Open(zip.Take(zip.Length / 2).ToArray(), crypto));
                Assert.NotNull(error.InnerException);
            }

            [Fact]
            public void FileNotInTheDescriptionRejectsThePackage()
            {
                var crypto = Crypto(PfrDepartment, Insurer);
                IPackageFile report;
                var zip = Zip(BuildReportPackage(crypto, out report));

                using (var extended = new MemoryStream())
                {
                    // Copies every entry of the built archive unchanged, then appends extra.xml,
                    // which the package description does not list.
                    using (var input = new ZipInputStream(new MemoryStream(zip)))
                    using (var output = new ZipOutputStream(extended) { IsStreamOwner = false })
                    {
                        ZipEntry entry;
                        while ((entry = input.GetNextEntry()) != null)
                        {
                            output.PutNextEntry(new ZipEntry(entry.Name));
                            input.CopyTo(output);
                        }
                        output.PutNextEntry(new ZipEntry("extra.xml"));
                        output.Write(Report, 0, Report.Length);
                    }

                    var error = Assert.Throws<PFRException>(() => Open(extended.ToArray(), crypto));
                    // The error must be the resource message for a mismatch between the files and
                    // the description.
                    Assert.Equal(Repository.Properties.PFRResource.ErrBetweenFilesAndDescription, error.Message);
                }
            }

            [Fact]
            public void ArchiveWithoutDescriptionIsRejected()
            {
                using (var zip = new MemoryStream())
                {
                    // An archive holding only a report entry, with no description, built the same
                    // way as above.
                    using (var output = new ZipOutputStream(zip) { IsStreamOwner = false })
                    {
                        output.PutNextEntry(new ZipEntry("report.xml"));
                        output.Write(Report, 0, Report.Length);
                    }

                    // No address book is given. The load fails on the missing description and
                    // reports the resource message for it.
                    var error = Assert.Throws<PFRException>(() => Open(zip.ToArray(), Crypto()));
                    Assert.Equal(Repository.Properties.PFRResource.ErrNoDescriptionFile, error.Message);
                }
            }
        }

        public class DocumentTypeRules
        {
            [Fact]
            public void KindWithoutPackageTypeCannotBeSent()
            {
                // PreRetirementResponse has no package document type, so converting it throws,
                // while SZV_M converts to PackageIS.
                Assert.Throws<InvalidOperationException>(() => PFRDocumentType.PreRetirementResponse.ConvertToDocumentType());
                Assert.Equal(DocumentType.PackageIS, PFRDocumentType.SZV_M.ConvertToDocumentType());
            }

            [Fact]
            public void ServiceDocumentTypeHasNoContentType()
            {
                // Protocol has no content type and throws NotImplementedException.
                // LetterAttachment gives ContentType.Unknown for a .pdf file name.
                Assert.Throws<NotImplementedException>(() => DocumentTypeClass.GetDocumentTypeContent(DocumentType.Protocol, "protocol.xml"));
                Assert.Equal(ContentType.Unknown, DocumentTypeClass.GetDocumentTypeContent(DocumentType.LetterAttachment, "scan.pdf"));
            }

            [Fact]
            public void ExchangeOfMixedDocumentsIsInformation()
            {
                // SZV_TD with ConnectStatement is an EDO exchange. Letter with SZV_M is an
                // Information exchange.
                Assert.Equal(ExchangeType.EDO, DocumentTypeClass.GetExchangeType(new[] { PFRDocumentType.SZV_TD, PFRDocumentType.ConnectStatement }));
                Assert.Equal(ExchangeType.Information, DocumentTypeClass.GetExchangeType(new[] { PFRDocumentType.Letter, PFRDocumentType.SZV_M }));
            }
        }

        public class BuilderChoice
        {
            [Fact]
            public void LetterBuilderRejectsAnUnsupportedVersion()
            {
                var company = PfrCompanyInfo.GetOrgCompany("7701000000", "770101001", RegNumber, "ООО Ромашка");
                var factory = new PackageFactory(Crypto());

                // A letter at version 1.2 gets LetterBuilder_1_2, while the same request at
                // version 1.3 throws InvalidOperationException.
                Assert.IsType<LetterBuilder_1_2>(factory.GetBuilder(ExchangeType.Letter, TransactionType.Letter, company,
                    ParticipantRole.Abonent, PfrCode, ParticipantRole.PFR, null, PackageVersion.Ver_1_2, "sys"));
                Assert.Throws<InvalidOperationException>(() => factory.GetBuilder(ExchangeType.Letter, TransactionType.Letter, company,
                    ParticipantRole.Abonent, PfrCode, ParticipantRole.PFR, null, PackageVersion.Ver_1_3, "sys"));
            }

            [Fact]
            public void UnmatchedExchangeGetsAPackageOfTheRequestedKinds()
            {
                var company = PfrCompanyInfo.GetOrgCompany("7701000000", "770101001", RegNumber, "ООО Ромашка");
                // A declaration exchange at 1.3 gets a plain Package that carries the requested
                // exchange type, transaction type and version.
                var builder = new PackageFactory(Crypto()).GetBuilder(ExchangeType.Declaration, TransactionType.Declaration, company,
                    ParticipantRole.Abonent, PfrCode, ParticipantRole.PFR, null, PackageVersion.Ver_1_3, "sys");

                var package = Assert.IsType<Package>(builder.Package);
                Assert.Equal(ExchangeType.Declaration, package.ExchangeType);
                Assert.Equal(TransactionType.Declaration, package.TransactionType);
                Assert.Equal(PackageVersion.Ver_1_3, package.Version);
            }

            [Fact]
            public void ResponseConfirmBuilderStampsTheRequestedVersion()
            {
                // The builder type is chosen by the generic argument. Both the builder and its
                // package report the version passed in.
                var builder = PackageBuilder.Create<Transport.Packaging.Builders._1_3.ResponseConfirmBuilder>(RegNumber, ParticipantRole.Abonent,
                    PfrCode, ParticipantRole.PFR, null, PackageVersion.Ver_1_3, Crypto(), "sys");

                Assert.Equal(PackageVersion.Ver_1_3, builder.Version);
                Assert.Equal(PackageVersion.Ver_1_3, Assert.IsType<Package>(builder.Package).Version);
            }
        }

        public class ExchangeFormats
        {
            [Fact]
            public void PackageVersionTextIsParsed()
            {
                // Per these assertions, "1.1" maps to Ver_1_0, "1.2" to Ver_1_2, and "2.0" is not
                // supported.
                Assert.Equal(PackageVersion.Ver_1_0, MiscUtil.GetPackageVersion("1.1"));
                Assert.Equal(PackageVersion.Ver_1_2, MiscUtil.GetPackageVersion("1.2"));
                Assert.Throws<NotSupportedException>(() => MiscUtil.GetPackageVersion("2.0"));
            }

            [Fact]
            public void ExchangeDateAndGuidKeepTheirFormat()
            {
                // A local time survives a round trip through the exchange text format. A day-first
                // dotted string is refused with PFRException.
                var sent = new DateTime(2024, 1, 31, 10, 15, 0, DateTimeKind.Local);
                Assert.Equal(sent, sent.ToPRFDateTimeString().ToPFRDateTime());
                Assert.Throws<PFRException>(() => "31.01.2024 10:15".ToPFRDateTime());

                var guid = Guid.NewGuid();
                // The GUID round trip works through ToPFRString. The default Guid.ToString text is
                // refused, so the exchange format differs from it.
                Assert.Equal(guid, guid.ToPFRString().ToPRFGuid());
                Assert.Throws<PFRException>(() => guid.ToString().ToPRFGuid());
            }

            [Fact]
            public void RegistrationNumberOfThirteenDigitsNeedsThePrefix()
            {
                // A thirteen-digit number in dashed groups passes with prefix 041 and fails with
                // 042. The twelve-digit 087 number passes.
                Assert.True(MiscUtil.CheckClientRegistrationNumber("041-000-000-0000"));
                Assert.True(MiscUtil.CheckClientRegistrationNumber("087-001-123456"));
                Assert.False(MiscUtil.CheckClientRegistrationNumber("042-000-000-0000"));
            }
        }
    }
}
