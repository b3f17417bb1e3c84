/*
 * These tests cover the pieces of sending: signing, encryption, MIME packing and reading replies
 * from the tax office. Send wires SendDocumentsBuilderFactory with the shared mocks. It runs
 * SignAndCrypt, then UpdateStatistic, then Execute for one document, so tests can check saves,
 * statistics and history on those mocks afterwards. Signing and CryptDocumentsActivity are also
 * run alone to check how a failure halts them. ReplyInfoHelper is tested on raw receipt XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Transport;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Processing.ReplyInfoProviders;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.Net.MIME;
using TORDALOR.Tax.RepositoryXml;
using Xunit;
using ContentType = LANBEREL.Tax.Repository.Enums.ContentType;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;
using ParticipantRole = LANBEREL.Tax.Repository.Enums.ParticipantRole;

namespace LANBEREL.Tax.Tests
{
    public class TaxSendTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so these mocks and their setups and
        /// call records never carry over between tests.
        /// </summary>
        private readonly Mock<ITransportLayerFacade> _transport = new Mock<ITransportLayerFacade>();
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<IUserHistoryService> _history = new Mock<IUserHistoryService>();
        private readonly Mock<ITaxReportingStatisticRepository> _statistic = new Mock<ITaxReportingStatisticRepository>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();

        public TaxSendTests()
        {
            // Lets tests expect "NO_NDS.xml.sig" for the document and "att.pdf.sig" for its
            // attachment.
            _transport.Setup(t => t.CreateSignatureFileNameBy(It.IsAny<string>())).Returns<string>(n => n + ".sig");
            // The same company object is returned on every call, so the statistics verify below
            // matches the instance the code passed.
            _connection.Setup(c => c.Company).Returns(new Mock<ICompany>().Object);
        }

        /// <summary>
        /// Each declaration gets one nonformal attachment, so signing must cover both the document
        /// and the attachment.
        /// </summary>
        private static DocumentEntity Declaration(string name)
        {
            var document = new DocumentEntity(false, new Mock<ILoggerFacade>().Object) { Name = name };
            document.AddAttachments("att.pdf", AttachmentType.Nonformal);
            return document;
        }

        /// <summary>
        /// Runs signing on its own, with the test's certificate lookup in place of the one Send
        /// uses.
        /// </summary>
        private SignDocumentsActivity Signing(IDocument document, Func<string, string, X509Certificate2> certificates)
        {
            return new SignDocumentsActivity(new[] { WithSigner(document) }, _transport.Object, _connection.Object, certificates);
        }

        /// <summary>
        /// canSign drives the reissue check for every certificate. True lets the document through
        /// and false blocks it before signing.
        /// </summary>
        private OperationStatus Send(IDocumentWithSign document, IActivity crypt, bool canSign = true)
        {
            var reissue = new Mock<ICheckNeedRereleaseCertificate>();
            reissue.Setup(r => r.CanSign(It.IsAny<X509Certificate2>())).Returns(canSign);
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.DocumentRepository).Returns(_documents.Object);
            repositories.Setup(r => r.MessageRepository).Returns(new Mock<IMessageRepository>().Object);
            // No DefaultValue.Mock here: only Repositories is set up, and it hands out _documents
            // so Save can be verified.
            var dal = new Mock<ITaxDalFacade>();
            dal.Setup(d => d.Repositories).Returns(repositories.Object);
            var factory = new SendDocumentsBuilderFactory(null, null, reissue.Object, dal.Object, _history.Object, _statistic.Object,
                null, null, null, null, null, null, null);

            // The certificate lookup returns null for any thumbprint, which is why the CreateSign
            // setups match a null certificate.
            return factory.Create()
                .SignAndCrypt(toSign => new SignDocumentsActivity(toSign, _transport.Object, _connection.Object, (thumbprint, role) => null),
                    new Mock<IActivity>().Object, new Mock<IActivity>().Object, crypt, _connection.Object)
                .UpdateStatistic(_connection.Object)
                .Execute(_progress.Object, new List<IDocumentWithSign> { document });
        }

        private static DocumentWithSign WithSigner(IDocument document)
        {
            return new DocumentWithSign(document, new SignerInfo("Иванов И. И.", SignerRole.Ceo, "AB12", "2030", null));
        }

        [Fact]
        public void Declaration_IsSignedEncryptedAndStoredForSending()
        {
            // Different bytes for the document and attachment overloads show which signature came
            // from which call.
            _transport.Setup(t => t.CreateSign(It.IsAny<IDocument>(), null)).Returns(new byte[] { 1 });
            _transport.Setup(t => t.CreateSign(It.IsAny<IAttachment>(), null)).Returns(new byte[] { 2 });
            var document = Declaration("NO_NDS.xml");
            // A real crypt activity over the same document, so encryption goes through
            // _transport.CryptDocument and can be verified.
            var crypt = new CryptDocumentsActivity(_connection.Object, new List<IDocument> { document }, _transport.Object, new Mock<ILoggerFacade>().Object);

            var status = Send(WithSigner(document), crypt);

            Assert.True(status.IsSuccess);
            var signature = document.Signatures.Single();
            Assert.Equal("NO_NDS.xml.sig", signature.Name);
            Assert.Equal(SignerRole.Ceo, signature.SignerRole);
            Assert.Equal(new byte[] { 1 }, ReadAll(signature.Content));
            var attachmentSignature = document.Attachments.Single().Signatures.Single();
            Assert.Equal("att.pdf.sig", attachmentSignature.Name);
            Assert.Equal(new byte[] { 2 }, ReadAll(attachmentSignature.Content));
            // Signing also stamps the document's signature date.
            Assert.NotNull(document.SignatureDate);
            _transport.Verify(t => t.CryptDocument(_connection.Object, document));
            _documents.Verify(r => r.Save(document));
            // The packed-documents counter is raised for the connection's company and the
            // document's route.
            _statistic.Verify(r => r.IncrementCounter(_connection.Object.Company, document.RelatedRoute, CounterType.PackedDocuments));
            // The history entry must mention the document's identifier.
            _history.Verify(h => h.WriteHistory(UserActionType.SendDoc, It.Is<string>(t => t.Contains(document.Identifier.ToString()))));
        }

        [Fact]
        public void DocumentWhoseCertificateMustBeReissued_IsNotSent()
        {
            var document = Declaration("NO_NDS.xml");
            var crypt = new Mock<IActivity>();

            // The run still reports success even though nothing is sent; the refusal shows up only
            // as a progress error naming the document.
            Assert.True(Send(WithSigner(document), crypt.Object, canSign: false).IsSuccess);

            Assert.Empty(document.Signatures);
            _transport.Verify(t => t.CreateSign(It.IsAny<IDocument>(), It.IsAny<X509Certificate2>()), Times.Never());
            _documents.Verify(r => r.Save(It.IsAny<IDocument>()), Times.Never());
            _progress.Verify(p => p.ReportError(It.Is<string>(m => m.Contains("NO_NDS.xml"))));
        }

        [Fact]
        public void MissingCertificate_HaltsSigningAndLeavesTheDocumentUnsigned()
        {
            var document = Declaration("NO_NDS.xml");
            // The certificate lookup throws. The activity must catch it and report it, not let it
            // escape Run.
            var activity = Signing(document, (thumbprint, role) => { throw new InvalidOperationException("no certificate"); });

            activity.Run(_progress.Object);

            Assert.True(activity.IsHalted);
            Assert.False(activity.SignedAnyDocument);
            Assert.Empty(document.Signatures);
            _progress.Verify(p => p.ReportError(It.Is<Exception>(e => e.Message == "no certificate")));
        }

        [Fact]
        public void EncryptionFailure_StopsBeforeTheNextDocument()
        {
            var first = Declaration("first.xml");
            var second = Declaration("second.xml");
            // A separate connection, so the CryptDocument setup and verify match this instance
            // only.
            var connection = new Mock<IConnection>().Object;
            // Only the first document fails; the second is set up to succeed.
            _transport.Setup(t => t.CryptDocument(connection, first)).Throws(new InvalidOperationException("crypt"));
            var activity = new CryptDocumentsActivity(connection, new List<IDocument> { first, second }, _transport.Object, new Mock<ILoggerFacade>().Object);

            activity.Run(_progress.Object);

            Assert.True(activity.IsHalted);
            // After the first failure the activity halts, so the second document is never
            // encrypted.
            _transport.Verify(t => t.CryptDocument(connection, second), Times.Never());
            _progress.Verify(p => p.ReportError(It.IsAny<Exception>()));
        }

        [Fact]
        public void Package_IsPackedIntoTheMessageToSend()
        {
            // The description is built as in the package tests, but without signatures, and the
            // declaration is stored as plain, unzipped bytes.
            var xml = new PackageXml { ExchangeType = "ДекларацияНалогоплательщика", ExchangeTypeCode = 1, TransactionType = "декларация", TransactionCode = 1 };
            xml.Sender = new СorrespondencePartyXml { ID = "2AA1234567890", Role = ParticipantRole.Abonent };
            xml.Recipient = new СorrespondencePartyXml { ID = "7701", Role = ParticipantRole.Tax };
            var info = new DocumentInfoXml();
            info.Setup("декларация", 1, ContentType.Xml, "NO_NDS.xml");
            info.File.Name = "decl.bin";
            xml.Documents.Add(info);
            var package = new Package();
            package.AddFile(PackageFile.From(PackageFileNames.DescriptionFileName, xml));
            package.AddFile(new PackageFile("decl.bin", Encoding.UTF8.GetBytes("<Файл/>")));
            // ContentDisposition_FileName on the message becomes the file name of the MIME
            // attachment checked below.
            var message = new MessageEntity { FromName = "ООО Ромашка", FromEmail = "np@example.org", ToEmail = "tax@example.org",
                                               Subject = "ФНС:1.0-декларация-декларация", ContentDisposition_FileName = "package.zip", Date = DateTime.Now };

            package.SaveAsMimeToMessage(message, false, new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock }.Object);

            var zip = new MemoryStream();
            // Parsing writes the attachment body into the zip stream, which is then read as a
            // package.
            var mime = Mime.ParseFromStart(message.Content, zip);
            Assert.Equal("package.zip", mime.MainEntity.ContentDisposition_FileName);
            var read = new Package();
            read.Read(zip);
            // The exchange GUID survives MIME packing, and the declaration bytes come back
            // unchanged.
            Assert.Equal(xml.ExсhangeGuid, read.ValidateContent().ExсhangeGuid);
            Assert.Equal("<Файл/>", Encoding.UTF8.GetString(read["decl.bin"].ContentAsArray));
        }

        [Fact]
        public void ReceiptFromTheTaxOffice_NamesTheSenderAndTheTaxpayer()
        {
            // Form code 1166002 selects a reader. The sender is an organisation with INN and KPP,
            // and the taxpayer is an individual with a 12-digit INN and no KPP.
            var receipt = "<Файл ИдФайл=\"KV\"><Документ КНД=\"1166002\"><СвОтпр><ОтпрЮЛ НаимОрг=\"ООО Ромашка\" ИННЮЛ=\"7701234567\" КПП=\"770101001\"/></СвОтпр>" +
                          "<СвНП><НПФЛ ИННФЛ=\"770123456789\"><ФИО Фамилия=\"Иванов\" Имя=\"Иван\"/></НПФЛ></СвНП></Документ></Файл>";

            // The reader is chosen by the КНД attribute of the Документ element.
            var provider = ReplyInfoHelper.GetProvider(Encoding.UTF8.GetBytes(receipt));

            // GetRecipient reads the СвОтпр block, that is, the sender of the receipt.
            var sender = provider.GetRecipient();
            Assert.Equal("ООО Ромашка", sender.OrgName);
            Assert.Equal("770101001", sender.Kpp);
            var taxpayer = provider.GetNp();
            Assert.Equal("770123456789", taxpayer.Inn);
            Assert.Equal("Иванов", taxpayer.LastName);
            // An individual taxpayer has a null Kpp here, not the empty string XmlTaxFileName
            // gives.
            Assert.Null(taxpayer.Kpp);
        }

        [Fact]
        public void ReplyOfAnUnknownOrDamagedForm_HasNoReader()
        {
            // An unknown form code yields no reader.
            Assert.Null(ReplyInfoHelper.GetProvider(Encoding.UTF8.GetBytes("<Файл><Документ КНД=\"9999999\"/></Файл>")));
            // XML cut off before its closing tags also yields null rather than an exception, even
            // with a known form code.
            Assert.Null(ReplyInfoHelper.GetProvider(Encoding.UTF8.GetBytes("<Файл><Документ КНД=\"1166002\">")));
        }

        private static byte[] ReadAll(Stream stream)
        {
            // Rewinds first, because signature content may be left positioned at its end after
            // being written.
            stream.Position = 0;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
