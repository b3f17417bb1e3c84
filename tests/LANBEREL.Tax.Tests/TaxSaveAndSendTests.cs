/*
 * These tests cover three save-and-send steps with mocked data access and transport. The registry
 * test configures RegistrySaveStrategy through a parameter catalog holding the included document
 * and the form's include list. It then captures what the sync strategy receives and which stored
 * documents the repository is told to delete. The schema-location test calls a static stream
 * rewrite directly. The reissue test runs the whole send builder chain with a certificate check
 * that refuses every signer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.Transport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxSaveAndSendTests
    {
        /// <summary>
        /// The ИдФайл attribute takes idFile, which may differ from the document's name. The
        /// content is rewound so later readers start at the beginning.
        /// </summary>
        private static DocumentEntity Document(string name, string knd, decimal version, string idFile)
        {
            var document = new DocumentEntity(false, null) { Identifier = Guid.NewGuid(), Name = name, OriginalName = name, Knd = knd, Version = version };
            var xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"" + idFile + "\"><Документ/></Файл>");
            document.Content.Write(xml, 0, xml.Length);
            document.Content.Position = 0;
            return document;
        }

        /// <summary>
        /// A registry attached to a VAT return is saved with it: the return is synced with the
        /// registry's identifier as it is stored (its file name), and a stored document that matches
        /// one include's form code and another include's version is kept.
        /// </summary>
        [Fact]
        public void RegistrySavedWithTheReturn_IsReferencedByItsNewIdentifier_AndUnrelatedDocumentsStay()
        {
            // The attachment's content carries an ИдФайл unlike its file name; after saving, the
            // synced content must carry the file name without ".xml".
            var attachment = Document("KO_RRAVNNDS_7701_7701_7701234567770101001_20210305_2.xml", "1155114", 5.01m, "KO_RRAVNNDS_OLD");
            // Matches the first include on both KND and version, so the strategy treats it as the
            // old copy and deletes it.
            var stale = Document("stale.xml", "1155114", 5.01m, "stale");
            // Shares the first include's KND but has the second include's version. It is kept, so
            // a match needs both values on the same include.
            var unrelated = Document("other.xml", "1155114", 5.02m, "other");
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            var repository = Mock.Get(dal.Object.Repositories.DocumentRepository);
            // The repository returns both stored documents for any query, so the choice of what to
            // delete is made by the strategy itself.
            repository.Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new IDocument[] { stale, unrelated });
            string syncedIdFile = null;
            var sync = new Mock<IDocumentContentSyncStrategy>();
            // included.Single() requires exactly one included document at sync time. Its content
            // is rewound before loading because the strategy has just written it.
            sync.Setup(s => s.SyncDocumentContent(It.IsAny<IDocument>(), It.IsAny<IEnumerable<IDocument>>()))
                .Callback<IDocument, IEnumerable<IDocument>>((main, included) =>
                {
                    var content = included.Single().Content;
                    content.Position = 0;
                    syncedIdFile = XDocument.Load(content).Root.Attribute("ИдФайл").Value;
                });
            var form = Mock.Of<IFormInfo>(f => f.Includs == new[]
            {
                Mock.Of<IFormInfo>(i => i.KND == "1155114" && i.Version == 5.01m),
                Mock.Of<IFormInfo>(i => i.KND == "1155110" && i.Version == 5.02m)
            });
            var parameters = new ParamsCatalog<DocumentSaveParams>();
            parameters.AddParameter(DocumentSaveParams.IncludedDocuments, new IDocument[] { attachment });
            parameters.AddParameter(DocumentSaveParams.DocumentFormInfo, form);

            // The save callback does nothing; only the sync input and the repository deletes are
            // checked.
            new RegistrySaveStrategy(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal.Object, sync.Object)
                .Configure(parameters).SaveDocument(Document("NO_NDS.xml", "1151001", 5.05m, "NO_NDS"), d => { }, false);

            // The expected ИдФайл is the attachment's file name with ".xml" removed, replacing
            // "KO_RRAVNNDS_OLD".
            Assert.Equal("KO_RRAVNNDS_7701_7701_7701234567770101001_20210305_2", syncedIdFile);
            repository.Verify(r => r.Delete(stale));
            repository.Verify(r => r.Delete(unrelated), Times.Never());
        }

        /// <summary>
        /// A NO_EDUPR file whose root already declares the xsi prefix gets its schema location
        /// and keeps its content.
        /// </summary>
        [Fact]
        public void EduprFileDeclaringXsi_GetsItsSchemaLocationAndKeepsItsContent()
        {
            // The root already declares the xsi prefix, so the rewrite must reuse that declaration
            // rather than add a conflicting one.
            var xml = Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" ИдФайл=\"NO_EDUPR_7701_7701_7701234567770101001_20210305_1\"><Документ/></Файл>");
            var content = new MemoryStream();
            content.Write(xml, 0, xml.Length);
            content.Position = 0;

            // The stream is rewritten in place, so the same object is read afterwards.
            NoEduprSaveStrategy.UpdateSpechAttr(content);

            // Rewinds because the rewrite leaves the position wherever it finished.
            content.Position = 0;
            var root = XDocument.Load(content).Root;
            // The attribute is looked up in the XML Schema instance namespace, not by its prefix.
            Assert.Equal("NO_EDUPR_1_083_00_04_02_01.XSD", root.Attribute(XName.Get("noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance")).Value);
            Assert.Equal("NO_EDUPR_7701_7701_7701234567770101001_20210305_1", root.Attribute("ИдФайл").Value);
            Assert.NotNull(root.Element("Документ"));
        }

        /// <summary>
        /// In a batch whose signers' certificates must all be reissued, no document is signed,
        /// and the company is named to the user once.
        /// </summary>
        [Fact]
        public void BatchWhoseCertificatesMustBeReissued_LeavesEveryDocumentUnsigned()
        {
            var transport = new Mock<ITransportLayerFacade>();
            // Signature names are the document name plus ".sig".
            transport.Setup(t => t.CreateSignatureFileNameBy(It.IsAny<string>())).Returns<string>(n => n + ".sig");
            // Set up for a null certificate because the certificate lookup below returns null; it
            // fails the test only if reached.
            transport.Setup(t => t.CreateSign(It.IsAny<IDocument>(), null)).Returns(new byte[] { 1 });
            var connection = new Mock<IConnection>();
            connection.Setup(c => c.Company).Returns(new Mock<ICompany>().Object);
            var reissue = new Mock<ICheckNeedRereleaseCertificate>();
            // Every certificate is refused, so no document in the batch passes the check.
            reissue.Setup(r => r.CanSign(It.IsAny<X509Certificate2>())).Returns(false);
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            // Only the reissue check, the DAL, history and statistics are supplied; the remaining
            // dependencies are null because this chain does not reach them.
            var factory = new SendDocumentsBuilderFactory(null, null, reissue.Object, dal.Object, new Mock<IUserHistoryService>().Object,
                new Mock<ITaxReportingStatisticRepository>().Object, null, null, null, null, null, null, null);
            var first = new DocumentEntity(false, new Mock<ILoggerFacade>().Object) { Name = "first.xml" };
            var second = new DocumentEntity(false, new Mock<ILoggerFacade>().Object) { Name = "second.xml" };

            // SignAndCrypt receives a factory for the signing activity over the documents that
            // pass the check, three activity mocks and the connection. Execute then runs the chain
            // for both documents.
            factory.Create()
                .SignAndCrypt(toSign => new SignDocumentsActivity(toSign, transport.Object, connection.Object, (thumbprint, role) => null),
                    new Mock<IActivity>().Object, new Mock<IActivity>().Object, new Mock<IActivity>().Object, connection.Object)
                .UpdateStatistic(connection.Object)
                .Execute(new Mock<IProgressReport>().Object, new List<IDocumentWithSign>
                {
                    new DocumentWithSign(first, new SignerInfo("Иванов И. И.", SignerRole.Ceo, "AB12", "2030", null)),
                    new DocumentWithSign(second, new SignerInfo("Петров П. П.", SignerRole.Ceo, "CD34", "2030", null))
                });

            Assert.Empty(first.Signatures);
            Assert.Empty(second.Signatures);
            // Signing is never attempted, not even for the document listed first.
            transport.Verify(t => t.CreateSign(It.IsAny<IDocument>(), It.IsAny<X509Certificate2>()), Times.Never());
            // The companies needing reissue are shown once for the whole batch, not once per
            // document.
            reissue.Verify(r => r.ShowCompaniesForRereleaseCert(It.IsAny<List<string>>()), Times.Once());
        }
    }
}
