/*
 * Round-trips tax exchange packages and their XML parts through PackageFile and Package, and
 * checks that damaged packages and bad tax file names are refused. Description builds a
 * one-document description, Build turns it into a Package, and Write serializes it to bytes. The
 * reading checks call Read and then ValidateContent, which yields the parsed description or throws
 * RepositoryException when files and description disagree.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Transport;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using TORDALOR.Tax.Repository;
using TORDALOR.Tax.RepositoryXml;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxPackageTests
    {
        private static readonly byte[] Declaration = Encoding.UTF8.GetBytes("<Файл ИдФайл=\"NO_NDS\"/>");

        private static PackageXml Description()
        {
            // All codes here are 1, which shows up as the "01" parts asserted in the file name and
            // the main document's type code.
            var xml = new PackageXml { ExchangeType = "ДекларацияНалогоплательщика", ExchangeTypeCode = 1, TransactionType = "декларация", TransactionCode = 1 };
            xml.Sender = new СorrespondencePartyXml { ID = "2AA1234567890", Role = ParticipantRole.Abonent };
            xml.Recipient = new СorrespondencePartyXml { ID = "7701", Role = ParticipantRole.Tax };
            var document = new DocumentInfoXml { IsZipped = true };
            document.Setup("декларация", 1, ContentType.Xml, "NO_NDS.xml");
            document.File.Name = "decl.bin";
            document.Signatures.Add(new SignatureInfoXml { Name = "decl.bin.sig", Role = SignerRole.Abonent });
            xml.Documents.Add(document);
            return xml;
        }

        private static Package Build(PackageXml xml, bool withSignature = true)
        {
            var package = new Package();
            package.AddFile(PackageFile.From(PackageFileNames.DescriptionFileName, xml));
            package.AddFile(new PackageFile("decl.bin", Declaration).Zip());
            if (withSignature)
                package.AddFile(new PackageFile("DECL.BIN.SIG", new byte[] { 1, 2, 3 }));
            return package;
        }

        private static byte[] Write(IPackage package)
        {
            using (var stream = new MemoryStream())
            {
                package.Write(stream);
                return stream.ToArray();
            }
        }

        [Fact]
        public void Package_WrittenAndReadBack_KeepsItsDescriptionAndFiles()
        {
            var xml = Description();
            var bytes = Write(Build(xml));

            var read = new Package();
            read.Read(new MemoryStream(bytes));
            var description = read.ValidateContent();

            Assert.Equal(3, read.FilesCount);
            Assert.Equal(xml.ExсhangeGuid, description.ExсhangeGuid);
            // Description never sets ExсhangeGuid; the test requires the one present to be 32
            // characters long and to survive the round trip.
            Assert.Equal(32, description.ExсhangeGuid.Length);
            Assert.Equal(1, description.ExchangeTypeCode);
            Assert.Equal(ParticipantRole.Tax, description.Recipient.Role);
            var document = description.GetMainDocument();
            // Setup was given type code 1, read back as the two-digit string "01".
            Assert.Equal("01", document.DocumentTypeCodeStr);
            Assert.Equal(ContentType.Xml, document.ContentType);
            Assert.Equal(SignerRole.Abonent, document.Signatures.Single().Role);
            Assert.Equal(Declaration, read[document.File.Name].Unzip().ContentAsArray);
            // The name joins the sender ID 2AA1234567890, the recipient ID 7701, the exchange GUID
            // and three two-digit codes, each 01 here.
            Assert.Equal(string.Format("ZENDATRA_2AA1234567890_7701_{0}_01_01_01.zip", xml.ExсhangeGuid), description.GetFileName());
            Assert.Equal("ФНС:1.0-декларация-декларация", description.GetSubject());
        }

        [Fact]
        public void DamagedPackage_IsRefused()
        {
            // A described signature is missing.
            var missing = new Package();
            // The description still lists decl.bin.sig, but the package carries no such file.
            missing.Read(new MemoryStream(Write(Build(Description(), withSignature: false))));
            Assert.Throws<RepositoryException>(() => missing.ValidateContent());

            // A file that the description does not list.
            var extra = Build(Description());
            // stranger.txt is in the package but not in the description.
            extra.AddFile(new PackageFile("stranger.txt", new byte[] { 0 }));
            var withExtra = new Package();
            withExtra.Read(new MemoryStream(Write(extra)));
            Assert.Throws<RepositoryException>(() => withExtra.ValidateContent());

            // No description at all.
            var bare = new Package();
            // Never written or read: ValidateContent is checked on a package built in memory that
            // holds no description file.
            bare.AddFile(new PackageFile("decl.bin", Declaration));
            Assert.Throws<RepositoryException>(() => bare.ValidateContent());

            // A cut-off container.
            var bytes = Write(Build(Description()));
            var cut = new Package();
            // Only the first half of the bytes reaches Read, which must refuse it itself rather
            // than leave the failure to ValidateContent.
            Assert.Throws<RepositoryException>(() => cut.Read(new MemoryStream(bytes.Take(bytes.Length / 2).ToArray())));
        }

        [Fact]
        public void ReceiptConfirmation_OfTheTaxOffice_IsReadBackFromItsFile()
        {
            // A type without a dedicated serializer, as SendDateConfirmAction reads it.
            var confirm = new TaxDepSendDateConfirmXml();
            confirm.Document.Confirm.DateTime = new DateTime(2021, 3, 5, 10, 20, 30);

            // From serializes the object into a named package file and To deserializes it back;
            // the round trip must keep the date and time to the second.
            var read = PackageFile.From("confirm.xml", confirm).To<TaxDepSendDateConfirmXml>();

            Assert.Equal(new DateTime(2021, 3, 5, 10, 20, 30), read.Document.Confirm.DateTime);
        }

        [Fact]
        public void SendDateConfirmation_ByATaxOffice_IsReadBackWithThatConfirmerAlone()
        {
            var confirm = new SendDateConfirmXml();
            // The third argument false gives a confirmer with the tax office part alone; after the
            // round trip SpecOp must stay null and TaxDep keep code 7701.
            confirm.Document.Confirmer = new SendDateConfirmXml.ConfirmerXml("7701", "ИФНС", false);

            var read = PackageFile.From("confirm.xml", confirm).To<SendDateConfirmXml>();

            Assert.Null(read.Document.Confirmer.SpecOp);
            Assert.Equal("7701", read.Document.Confirmer.TaxDep.Code);
        }

        [Fact]
        public void TaxDescription_IsReadBackWithEachTaxOfficeInItsOwnField()
        {
            var description = new TaxDescriptionXml { RelayTaxDepartment = "7701", TargetTaxDepartment = "7702" };

            var read = PackageFile.From("description.xml", description).To<TaxDescriptionXml>();

            Assert.Equal("7701", read.RelayTaxDepartment);
            Assert.Equal("7702", read.TargetTaxDepartment);
        }

        [Fact]
        public void TaxFileName_IsParsed_AndAnUnknownFormatRefused()
        {
            // Segments split as tax type NO, subtype NDS, relay code 7701, target code 7702, a
            // 19-digit block of a 10-digit INN plus a 9-digit KPP, the date 20210305, and a
            // trailing part that ToString must reproduce unchanged.
            var company = XmlTaxFileName.Parse("NO_NDS_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml");
            Assert.Equal("NO", company.TaxType);
            Assert.Equal("NDS", company.TaxSubtype);
            Assert.Equal(7701, company.RelayTaxCode);
            Assert.Equal(7702, company.TargetTaxCode);
            Assert.Equal("7701234567", company.Inn);
            Assert.Equal("770101001", company.Kpp);
            Assert.False(company.IsIndividual);
            Assert.Equal(new DateTime(2021, 3, 5), company.Date);
            Assert.Equal("NO_NDS_7701_7702_7701234567770101001_20210305_0a1b2c3d-4e5f.xml", company.ToString());

            // A 12-digit INN block has no KPP, so the name is read as an individual's with an
            // empty Kpp.
            var person = XmlTaxFileName.Parse("NO_NDFL3_0001_0001_770123456789_20210305_1.xml");
            Assert.True(person.IsIndividual);
            Assert.Equal("770123456789", person.Inn);
            Assert.Equal(string.Empty, person.Kpp);

            // A name with too few segments and one ending in .txt both make Parse throw
            // FormatException.
            Assert.Throws<FormatException>(() => XmlTaxFileName.Parse("NO_NDS_7701_7701234567_20210305_1.xml"));
            Assert.Throws<FormatException>(() => XmlTaxFileName.Parse("NO_NDS_7701_7702_7701234567770101001_20210305_1.txt"));
            // February 31 is no real date: TryParse answers null instead of throwing.
            Assert.Null(XmlTaxFileName.TryParse("NO_NDS_7701_7702_7701234567770101001_20210231_1.xml"));
        }
    }
}
