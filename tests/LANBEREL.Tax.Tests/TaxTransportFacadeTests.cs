/*
 * Runs the send pipeline from SendDocumentsBuilderFactory with the real TransitionFacade and
 * crypto layer, and also runs the facade's processing of incoming replies. A send takes a
 * declaration entity, signs it with a chosen certificate, encrypts it for the certificate whose
 * thumbprint is in settings, and leaves a MIME message on the document. The main test unpacks and
 * decrypts that message and verifies its signature. A reply is built as a package with a
 * description file and one document, saved as MIME into a message, and handed to ProcessMessage.
 * Certificates go into the current user's stores only for one call and are removed in a finally
 * block, because those stores outlive each test instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GostCryptography.Base;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.Transport;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.Crypto;
using TORDALOR.Net.MIME;
using TORDALOR.Tax.Repository;
using Xunit;
using ContentType = LANBEREL.Tax.Repository.Enums.ContentType;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The send job through the real transport facade: signatures and encryption go through the
    /// crypto layer (RSA here; GOST keys meet the GOST stand-in), the package is stored in a message.
    /// The tax office's certificate is looked up in the user's "AddressBook" store, so the tests put
    /// it there and take it out again.
    /// </summary>
    public class TaxTransportFacadeTests
    {
        private const string DeclarationName = "NO_NDS_7701_7701_7701234567770101001_20210305_1.xml";
        /// <summary>
        /// The main test compares the decrypted content with these bytes and verifies the detached
        /// signature against them.
        /// </summary>
        private static readonly byte[] DeclarationXml = Encoding.UTF8.GetBytes("<Файл ИдФайл=\"NO_NDS\"><Документ КНД=\"1151001\"/></Файл>");

        private static readonly X509Certificate2 Ceo = TestCertificates.Rsa("CEO");
        /// <summary>
        /// Recipient certificate. Its thumbprint answers the tax:GPR3Thumbprint setting, and its
        /// private key lets the main test decrypt the package.
        /// </summary>
        private static readonly X509Certificate2 TaxOffice = TestCertificates.Rsa("GPR3");
        private readonly Mock<IProgressReport> _progress = new Mock<IProgressReport>();
        private readonly Mock<IDocumentRepository> _documents = new Mock<IDocumentRepository>();
        private readonly Mock<IConnection> _connection = new Mock<IConnection>();
        /// <summary>
        /// This mock has no DefaultValue.Mock, so members that are not set up give null until
        /// ProcessReply switches the default.
        /// </summary>
        private readonly Mock<ITaxDalFacade> _dal = new Mock<ITaxDalFacade>();
        private readonly TransitionFacade _facade;

        public TaxTransportFacadeTests()
        {
            var messages = new Mock<IMessageRepository>();
            // Each CreateNew gives a new builder over an entity with its own Guid.
            messages.Setup(r => r.CreateNew()).Returns(() => new MessageBuilder(new MessageEntity { Identifier = Guid.NewGuid() }));
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.DocumentRepository).Returns(_documents.Object);
            repositories.Setup(r => r.MessageRepository).Returns(messages.Object);
            repositories.Setup(r => r.TransferRepository).Returns(new Mock<ITransferRepository>().Object);
            _dal.Setup(d => d.Repositories).Returns(repositories.Object);

            var settings = new Mock<ITaxSettingsService>();
            // The facade finds the recipient certificate by this thumbprint, and the message is
            // addressed to this e-mail; the main test asserts both.
            settings.Setup(s => s.GetSetting<string>("tax:GPR3Thumbprint")).Returns(TaxOffice.Thumbprint);
            settings.Setup(s => s.GetSetting<string>("tax:PostServerEmail")).Returns("post@example.org");

            _connection.Setup(c => c.CeoCertificate).Returns(Ceo);
            _connection.Setup(c => c.Order693Guid).Returns("2AA1234567890");
            _connection.Setup(c => c.Email).Returns("np@example.org");
            _connection.Setup(c => c.LegalName).Returns("ООО Ромашка");
            _connection.Setup(c => c.Company).Returns(new Mock<ICompany>().Object);

            _facade = new TransitionFacade(_dal.Object, null, settings.Object, null, null, new Mock<ITaxReportingStatisticRepository>().Object,
                null, null, new Mock<IUserHistoryService>().Object, null, new Mock<IFormSchemasFacade>().Object, null, null, null);
        }

        private static DocumentEntity Declaration()
        {
            // The tax mock answers name, KND, period code and year, and the route answers its
            // TaxCode; these are the details the send path can read about the declaration.
            var document = new DocumentEntity(false, new Mock<ILoggerFacade>().Object)
            {
                Name = DeclarationName, OriginalName = DeclarationName, ContentType = DocumentContentType.DeclarationXml,
                Order693ContentType = ContentType.Xml, RelatedRoute = Mock.Of<ITaxRoute>(r => r.TaxCode == "7701"),
                Tax = Mock.Of<ITax>(t => t.Name == "НДС" && t.Knd == "1151001" && t.Order693PeriodCode == "21" && t.Year == 2021)
            };
            document.Content.Write(DeclarationXml, 0, DeclarationXml.Length);
            return document;
        }

        /// <summary>
        /// Builds a pipeline for one document (signing, then encryption through
        /// CryptDocumentsActivity, then the statistic update) and runs it with the test's progress
        /// mock so errors can be verified. The signer resolver ignores thumbprint and role and
        /// always returns the given certificate, which is how the GOST test brings in its key.
        /// </summary>
        private OperationStatus Send(IDocument document, X509Certificate2 signer)
        {
            var reissue = new Mock<ICheckNeedRereleaseCertificate>();
            // Every certificate counts as usable, so the reissue check never stops the run.
            reissue.Setup(r => r.CanSign(It.IsAny<X509Certificate2>())).Returns(true);
            var factory = new SendDocumentsBuilderFactory(null, null, reissue.Object, _dal.Object, new Mock<IUserHistoryService>().Object,
                new Mock<ITaxReportingStatisticRepository>().Object, null, null, null, null, null, null, null);
            var crypt = new CryptDocumentsActivity(_connection.Object, new List<IDocument> { document }, _facade, new Mock<ILoggerFacade>().Object);
            // The signer info names the same thumbprint as the certificate the resolver returns.
            var withSign = new DocumentWithSign(document, new SignerInfo("Иванов И. И.", SignerRole.Ceo, signer.Thumbprint, "2030", null));

            return factory.Create()
                .SignAndCrypt(toSign => new SignDocumentsActivity(toSign, _facade, _connection.Object, (thumbprint, role) => signer),
                    new Mock<IActivity>().Object, new Mock<IActivity>().Object, crypt, _connection.Object)
                .UpdateStatistic(_connection.Object)
                .Execute(_progress.Object, new List<IDocumentWithSign> { withSign });
        }

        private T WithTaxOfficeInAddressBook<T>(Func<T> action)
        {
            // RawData holds only the certificate's encoding, so the copy added here has no private
            // key.
            return WithCertificateIn("AddressBook", new X509Certificate2(TaxOffice.RawData), action);
        }

        private static T WithCertificateIn<T>(string storeName, X509Certificate2 published, Func<T> action)
        {
            // The CurrentUser store is opened for writing. The finally block removes the
            // certificate and closes the store even when action throws, so the missing-certificate
            // test never finds a leftover.
            var store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(published);
            try
            {
                return action();
            }
            finally
            {
                store.Remove(published);
                store.Close();
            }
        }

        [Fact]
        public void Declaration_IsSignedAndEncryptedForTheTaxOffice_IntoTheMessageToSend()
        {
            var document = Declaration();

            var status = WithTaxOfficeInAddressBook(() => Send(document, Ceo));

            Assert.True(status.IsSuccess);
            Assert.Equal(DeclarationName + ".sgn", document.Signatures.Single().Name);
            Assert.NotNull(document.CryptDate);
            var message = document.RelatedMessage;
            Assert.Equal("post@example.org", message.ToEmail);
            Assert.Equal(TaxOffice.Thumbprint, message.ToThumbprint);
            // An incoming waiting document of type WaitTicketRai is expected for the reply to this
            // send.
            _documents.Verify(r => r.CreateWaitingFakeDocument(document, DocumentContentType.WaitTicketRai, Direction.Incoming));

            var zip = new MemoryStream();
            // ParseFromStart writes the MIME body, the zip package, into zip, which is rewound
            // before reading.
            Mime.ParseFromStart(message.Content, zip);
            zip.Position = 0;
            var package = new Package();
            package.ReadUnwrapped(zip, TaxOffice);
            // ReadUnwrapped decrypted with TaxOffice's private key. The description file names the
            // main document together with its file and signature names.
            var description = package.GetDescriptionFile().To<LANBEREL.Tax.Transport.Packages.Xml.PackageXml>();
            var declaration = description.GetMainDocument();
            Assert.Equal(DeclarationName, declaration.OriginalFileName);
            Assert.True(declaration.IsCrypted);
            // The decrypted content must equal the original bytes exactly.
            Assert.Equal(DeclarationXml, package[declaration.File.Name].ContentAsArray);

            X509Certificate2 signer = null;
            // Detached CMS check of the signature file over the original XML. The signer comes
            // back through ref and must be the CEO.
            CMS.Verify(ref signer, new MemoryStream(package[declaration.Signatures.Single().Name].ContentAsArray), new MemoryStream(DeclarationXml));
            Assert.Equal(Ceo.Thumbprint, signer.Thumbprint);
        }

        [Fact]
        public void GostCertificate_IsRefusedByTheCryptoStandIn_AndNothingIsSent()
        {
            var document = Declaration();

            // The tax office certificate is present here, so only the GOST signer can make the run
            // fail.
            var status = WithTaxOfficeInAddressBook(() => Send(document, TestCertificates.Gost("CEO")));

            Assert.False(status.IsSuccess);
            Assert.Empty(document.Signatures);
            Assert.Null(document.RelatedMessage);
            // The refusal reaches progress as a GostProviderNotAvailableException.
            _progress.Verify(p => p.ReportError(It.IsAny<GostProviderNotAvailableException>()));
        }

        [Fact]
        public void TaxOfficeCertificateMissingFromTheAddressBook_StopsEncryption()
        {
            var document = Declaration();

            // There is no address book step, so the recipient certificate is absent from the store
            // when encryption looks it up.
            var status = Send(document, Ceo);

            Assert.False(status.IsSuccess);
            Assert.Null(document.CryptDate);
            Assert.Null(document.RelatedMessage);
            _progress.Verify(p => p.ReportError(It.IsAny<RepositoryException>()));
            // No waiting document is created when encryption fails.
            _documents.Verify(r => r.CreateWaitingFakeDocument(It.IsAny<IDocument>(), It.IsAny<DocumentContentType>(), It.IsAny<Direction>()), Times.Never());
        }

        [Fact]
        public void DamagedReply_IsMarkedAsAProcessingError()
        {
            var uow = new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock };
            var statistic = new Mock<ITaxReportingStatisticRepository>();
            // Mock.Get reaches the messages mock that the constructor put behind Repositories.
            var messages = Mock.Get(_dal.Object.Repositories.MessageRepository);
            var facade = new TransitionFacade(_dal.Object, uow.Object, new Mock<ITaxSettingsService>().Object, null, null, statistic.Object,
                null, null, new Mock<IUserHistoryService>().Object, null, null, null, null, null);
            // The content is the bare declaration XML rather than a MIME package, which is why
            // processing throws.
            var reply = new MessageEntity { Identifier = Guid.NewGuid(), MessageID = "1", XMessageID = "2" };
            reply.Content.Write(DeclarationXml, 0, DeclarationXml.Length);

            Assert.ThrowsAny<Exception>(() => facade.ProcessMessage(_connection.Object, reply));

            // Even though ProcessMessage throws, the message is flagged, given a body text, saved
            // and counted as an error message.
            Assert.True(reply.GetFlags(MessageFlags.ProcessError, true));
            Assert.NotEmpty(reply.BodyText);
            messages.Verify(r => r.Save(reply));
            statistic.Verify(r => r.IncrementCounter(_connection.Object.Company, null, CounterType.ErrorMessagesCount));
        }

        /// <summary>
        /// A reply of the given exchange and transaction holding one document, for the declaration
        /// sent earlier, run through ProcessMessage. The connection's certificate sits in "My" for
        /// the dispatcher's look-up.
        /// </summary>
        private MessageEntity _reply;

        /// <summary>
        /// Returns the facade's result or lets its exception through. _reply is assigned before
        /// processing, so a test can still inspect the message after a throw.
        /// </summary>
        private ProcessMessageResult ProcessReply(IDocument sent, int exchangeCode, string exchange, int transactionCode, string transaction,
            string documentType, string fileName)
        {
            // From here on, DAL members that are not set up return mocks instead of null.
            _dal.DefaultValue = DefaultValue.Mock;
            // The repository throws for a message whose document it doesn't hold, as the DAL does.
            if (sent == null)
                _documents.Setup(r => r.GetTopDocumentFor(It.IsAny<IMessage>(), true)).Throws(new InvalidOperationException("Не найден документ сообщения"));
            else
                _documents.Setup(r => r.GetTopDocumentFor(It.IsAny<IMessage>(), true)).Returns(sent);
            // Each new document gets its own builder over a fresh entity.
            _documents.Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false, new Mock<ILoggerFacade>().Object)));
            // Each answer message requested is a new empty MessageEntity.
            Mock.Get(_dal.Object.Repositories.MessageRepository).Setup(r => r.CreateAnswer(It.IsAny<IMessage>())).Returns(() => new MessageEntity());
            // The CEO certificate serves as the connection's signer for system documents, and the
            // connection counts as the CEO's.
            _connection.Setup(c => c.CeoCertificateThumbprint).Returns(Ceo.Thumbprint);
            _connection.Setup(c => c.SysDocsSignerCertificate).Returns(Ceo);
            _connection.Setup(c => c.IsCeo).Returns(true);
            var facade = new TransitionFacade(_dal.Object, new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object, new Mock<ITaxSettingsService>().Object,
                new Mock<IVariableResources>().Object, null, new Mock<ITaxReportingStatisticRepository>().Object, null, null, new Mock<IUserHistoryService>().Object,
                null, new Mock<IFormSchemasFacade>().Object, null, null, null);

            var xml = new PackageXml { ExchangeTypeCode = exchangeCode, ExchangeType = exchange, TransactionCode = transactionCode, TransactionType = transaction };
            // The sender ID equals the TaxCode of the declaration's route, and the sender has the
            // tax role.
            xml.Sender.ID = "7701";
            xml.Sender.Role = LANBEREL.Tax.Repository.Enums.ParticipantRole.Tax;
            var document = new DocumentInfoXml();
            document.Setup(documentType, 1, ContentType.Xml, fileName);
            // The file name matches the package entry added below, which holds the reply's
            // content.
            document.File.Name = "reply.bin";
            xml.Documents.Add(document);
            var package = new Package();
            package.AddFile(PackageFile.From(PackageFileNames.DescriptionFileName, xml));
            package.AddFile(new PackageFile("reply.bin", Encoding.UTF8.GetBytes("<Файл/>")));
            _reply = new MessageEntity { Identifier = Guid.NewGuid(), MessageID = "1", XMessageID = "2", ContentDisposition_FileName = "reply.zip" };
            package.SaveAsMimeToMessage(_reply, false, _dal.Object);

            // The CEO certificate, with its private key, is in My only while the message is
            // processed.
            return WithCertificateIn("My", Ceo, () => facade.ProcessMessage(_connection.Object, _reply));
        }

        [Fact]
        public void ErrorReply_ForTheSentDeclaration_MarksItAsFailed()
        {
            var declaration = Declaration();

            var result = ProcessReply(declaration, 7, "ОшибкаОбработкиПакета", 1, "СообщениеОбОшибке", "сообщениеОбОшибке", "error.xml");

            Assert.Equal(MessageProcessState.Success, result.ProcessState);
            Assert.Equal(DocumentContentType.Error, result.DocumentType);
            // The error reply's effect lands on the declaration the repository returned as the
            // sent document.
            Assert.True(declaration.IsError);
        }
    
        [Fact]
        public void ReplyForAnUnknownDocument_IsMarkedAsAProcessingError_AndNothingIsAttached()
        {
            // The repository's exception leaves ProcessReply with its exact type.
            var error = Assert.Throws<InvalidOperationException>(() =>
                ProcessReply(null, 7, "ОшибкаОбработкиПакета", 1, "СообщениеОбОшибке", "сообщениеОбОшибке", "error.xml"));

            Assert.Contains("Не найден документ", error.Message);
            // Because _reply was set before processing, the flag can be checked after the throw.
            Assert.True(_reply.GetFlags(MessageFlags.ProcessError, true));
            // No document is saved for a reply whose sent document cannot be found.
            _documents.Verify(r => r.Save(It.IsAny<IDocument>()), Times.Never());
        }
    }
}
