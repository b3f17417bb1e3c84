/*
 * Runs two activities without the WPF host. CheckDocumentActivity validates an in-memory document
 * through the real Talmetra check chain against a tiny XSD, and the bank package activity, taken
 * from TaxActivitiesSet, writes a zip holding a declaration, its receipt and their signatures. The
 * document repository is one shared mock, so Save and Query calls can be set up and verified,
 * while the rest of the DAL and the unit-of-work service answer with default mocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.TalmetraCore;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Transport;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// Jobs of the tax module's activities that run without the WPF host: the document check and
    /// the package for the bank, which the activity set builds.
    /// </summary>
    public class TaxModuleActivitiesTests
    {
        /// <summary>
        /// Requires a root Файл with ИдФайл and one Документ whose КНД is exactly seven digits:
        /// "1151001" passes, while "11510" breaks the pattern.
        /// </summary>
        private const string Schema =
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">" +
            "<xs:element name=\"Файл\"><xs:complexType><xs:sequence>" +
            "<xs:element name=\"Документ\"><xs:complexType><xs:attribute name=\"КНД\" use=\"required\">" +
            "<xs:simpleType><xs:restriction base=\"xs:string\"><xs:pattern value=\"\\d{7}\"/></xs:restriction></xs:simpleType>" +
            "</xs:attribute></xs:complexType></xs:element>" +
            "</xs:sequence><xs:attribute name=\"ИдФайл\" type=\"xs:string\" use=\"required\"/></xs:complexType></xs:element></xs:schema>";

        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<ITaxUoWService> _uow = new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock };

        public TaxModuleActivitiesTests()
        {
            _dal.Setup(d => d.Repositories.DocumentRepository).Returns(_documents.Object);
        }

        private static DocumentEntity Document(string name, string xml, DocumentContentType type = DocumentContentType.DeclarationXml)
        {
            // Every document gets Knd 1151001 whatever its XML says; the text is written into
            // Content, which leaves the stream positioned at its end.
            var document = new DocumentEntity(false, null) { Name = name, OriginalName = name, ContentType = type, Knd = "1151001" };
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            return document;
        }

        private CheckDocumentActivity Checking(IDocument document)
        {
            var form = new Mock<IFormInfo>();
            // The detected form always uses the XSD plus in-code strategy, whatever the content.
            form.Setup(f => f.CheckStrategy).Returns(LANBEREL.TalmetraCheck.CheckStrategyType.ByXsdWithInCode);
            var schemas = new Mock<IFormSchemasFacade>();
            schemas.Setup(s => s.DetectForm(It.IsAny<Stream>())).Returns(form.Object);
            // A lambda, so each GetXSD call gets a fresh stream at position 0 instead of one
            // already read to its end.
            schemas.Setup(s => s.GetXSD(form.Object)).Returns(() => new MemoryStream(Encoding.UTF8.GetBytes(Schema)));
            var entities = new TalmetraEntitiesFactory();
            // The factories and the Talmetra service are real; only the search parameter engine is
            // a mock, and the last argument is null.
            var talmetra = new TaxTalmetraService(schemas.Object,
                new TaxCheckStrategyFactory(entities, new TalmetraValidatingReaderFactory(entities), new Mock<ISearchParamEngineService>().Object), entities, null);

            // The last argument invokes any action it is given at once, on the calling thread, so
            // Run has finished all its work before the assertions.
            return new CheckDocumentActivity(document, talmetra, new Mock<ICameralCheckService>().Object, _uow.Object, _dal.Object, null,
                schemas.Object, null, null, null, new Mock<IApplicationSettingsService>().Object, action => action());
        }

        [Fact]
        public void DocumentMatchingItsFormatSchema_IsMarkedValidAndSaved()
        {
            var document = Document("NO_NDS.xml", "<Файл ИдФайл=\"NO_NDS\"><Документ КНД=\"1151001\"/></Файл>");
            var activity = Checking(document);

            activity.Run(_progress.Object);

            Assert.True(activity.IsDocumentValid);
            // A valid document ends in the Validate state and an invalid one in Error; both cases
            // are saved.
            Assert.Equal(CheckDocumentState.Validate, document.CheckState);
            _documents.Verify(r => r.Save(document));
            _progress.Verify(p => p.ReportValidationError(It.IsAny<string>()), Times.Never());
        }

        [Fact]
        public void DocumentBreakingItsFormatSchema_IsMarkedWithErrors()
        {
            var document = Document("NO_NDS.xml", "<Файл ИдФайл=\"NO_NDS\"><Документ КНД=\"11510\"/></Файл>");
            var activity = Checking(document);

            activity.Run(_progress.Object);

            Assert.False(activity.IsDocumentValid);
            Assert.Equal(CheckDocumentState.Error, document.CheckState);
            _documents.Verify(r => r.Save(document));
            // The validation error message must name the document's file name.
            _progress.Verify(p => p.ReportValidationError(It.Is<string>(m => m.Contains("NO_NDS.xml"))));
        }

        private TaxActivitiesSet ActivitiesSet(params object[] services)
        {
            var constructor = typeof(TaxActivitiesSet).GetConstructors().Single(c => c.IsDefined(typeof(InjectionConstructorAttribute), false));
            // Each parameter takes the first passed service of a matching type; every other
            // parameter stays null.
            return (TaxActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => services.FirstOrDefault(p.ParameterType.IsInstanceOfType)).ToArray());
        }

        private static byte[] Bytes(Stream stream)
        {
            // Rewinds first, so the whole content is copied even after a write left the position
            // at the end; as a side effect the source stream ends up at its end.
            stream.Position = 0;
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        [Fact]
        public void PackageForTheBank_HoldsTheDeclarationTheReceiptAndTheirSignatures()
        {
            var declaration = Document("NO_NDS.xml", "<Файл ИдФайл=\"NO_NDS\"/>");
            // Signature contents 1 and 2 differ so the assertions can tell which signature landed
            // under which entry name.
            declaration.AddSignature(new MemoryStream(new byte[] { 1 }), "AB").SignerRole = SignerRole.Ceo;
            var receipt = Document("KV.xml", "<Файл ИдФайл=\"KV\"/>", DocumentContentType.AcceptNote);
            receipt.AddSignature(new MemoryStream(new byte[] { 2 }), "CD").SignerRole = SignerRole.Accountant;
            // The query by identifiers returns the declaration, and the query by related document
            // returns its receipt.
            _documents.Setup(r => r.Query(It.Is<TaxDocumentQueryParam>(q => q.Identifiers != null), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { declaration });
            _documents.Setup(r => r.Query(It.Is<TaxDocumentQueryParam>(q => q.RelatedForDocument == declaration), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { receipt });
            // Only the DAL and the unit-of-work service are passed; the other twelve arguments are
            // null.
            var facade = new TransitionFacade(_dal.Object, _uow.Object, null, null, null, null, null, null, null, null, null, null, null, null);
            // A unique temporary zip path, deleted in the finally block even when an assertion
            // fails.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");

            try
            {
                ActivitiesSet(_uow.Object, _dal.Object, facade).GetUnloadPackageForBankActivity(declaration, path).Run(_progress.Object);

                var package = new Package();
                using (var zip = File.OpenRead(path))
                    package.Read(zip);
                // Four entries named from the declaration's name: NO_NDS.xml and NO_NDS.xml.p7s,
                // then NO_NDS.xml.KV.xml and NO_NDS.xml.KV.p7s for the receipt and its signature.
                Assert.Equal(4, package.FilesCount);
                Assert.Equal(Bytes(declaration.Content), package["NO_NDS.xml"].ContentAsArray);
                Assert.Equal(new byte[] { 1 }, package["NO_NDS.xml.p7s"].ContentAsArray);
                Assert.Equal(Bytes(receipt.Content), package["NO_NDS.xml.KV.xml"].ContentAsArray);
                Assert.Equal(new byte[] { 2 }, package["NO_NDS.xml.KV.p7s"].ContentAsArray);
                _progress.Verify(p => p.ReportError(It.IsAny<Exception>()), Times.Never());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PackageForTheBank_ThatCannotBeWritten_IsReportedAsAnError()
        {
            var declaration = Document("NO_NDS.xml", "<Файл ИдФайл=\"NO_NDS\"/>");
            // Every document query returns the declaration.
            _documents.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { declaration });
            var facade = new TransitionFacade(_dal.Object, _uow.Object, null, null, null, null, null, null, null, null, null, null, null, null);
            // The middle part is a fresh GUID folder that does not exist, so writing bank.zip
            // fails with DirectoryNotFoundException.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "bank.zip");

            // Run does not throw; the failure must reach the progress report as an error and leave
            // no file behind.
            ActivitiesSet(_uow.Object, _dal.Object, facade).GetUnloadPackageForBankActivity(declaration, path).Run(_progress.Object);

            Assert.False(File.Exists(path));
            _progress.Verify(p => p.ReportError(It.IsAny<DirectoryNotFoundException>()));
        }
    }
}
