/*
 * Runs received packages through the exchange flow configuration embedded in the logic layer,
 * inside a Unity container that the module's startup builds over a mocked DAL facade, a mocked
 * unit-of-work service and a mocked counter-agent service. Input packages come either from raw
 * fields through the package build service (Received) or from this program's own send path (Sent:
 * the factory's exchange creator, the signing activity and the exchange's packager). Both pass
 * through Read, which writes the package to a stream, reads it back and unwraps it, so the flow
 * sees what a dispatcher would. Context fills a flow context with the services the actions look up
 * by key. Exchanges made by Sent are kept in _sent, which the mocked exchange repository searches,
 * so a reply fed back through Notice on the sender's connection lands in the sender's exchange.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Edo.Repository.Xml.DocumentContentParsing;
using Edo.Repository.Xml.ExchangeFlow;
using Edo.Repository.Xml.ExchangeFlow.Config;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using TORDALOR.Repository.EDO;
using Xunit;
using SFAKT = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01;
using Letter = Edo.Repository.Xml.Format.LETTER;
using Uvutoch = Edo.Repository.Xml.Format.UVUTOCH;
using Izvpol = Edo.Repository.Xml.Format.IZVPOL;

namespace LANBEREL.Edo.Tests
{
    /// <summary>Incoming packages run through the module's shipped exchange flow, with the services the mail dispatcher hands it.</summary>
    public class EdoIncomingFlowTests
    {
        /// <summary>
        /// One certificate, static so every test of the class shares it. It is the company's CEO
        /// certificate that signing uses, and it is also the certificate Read unwraps packages
        /// with.
        /// </summary>
        static readonly X509Certificate2 Certificate = TestCertificates.Rsa("EDO incoming test");

        /// <summary>
        /// DefaultValue.Mock makes each unset member return a further mock instead of null. That is
        /// what lets setups reach deep paths such as f.Repositories.DocumentRepository.CreateNew(),
        /// and what gives unset calls an empty mock rather than a null. The field is internal
        /// because EdoExchangesListTests adds its own query setups on it.
        /// </summary>
        internal readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// The receiving connection. Context uses it when no connection is given. Its abonent
        /// identifier is "self-id", and its company holds Certificate.
        /// </summary>
        readonly Mock<IConnection> _connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// The counterparty record for the partner. The contractor query returns it only when the
        /// query asks for "partner-id", and the stored exchanges are expected to name it as their
        /// target party.
        /// </summary>
        readonly Mock<IContractingParty> _partner = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// Connection identifiers passed to _partner.AddRoute. The invitation test expects exactly
        /// one of them: the receiving connection's identifier.
        /// </summary>
        readonly List<Guid> _routes = new List<Guid>();
        /// <summary>
        /// The partner's own connection. Document attaches its documents to it, and Notice runs the
        /// flow on it so that replies are received on the sending side.
        /// </summary>
        readonly Mock<IConnection> _sender = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// This company as the partner sees it, with abonent identifier "self-id". Sent creates
        /// exchanges for this party, and Document associates documents with it.
        /// </summary>
        readonly Mock<IContractingParty> _self = new Mock<IContractingParty> { DefaultValue = DefaultValue.Mock };
        /// <summary>
        /// Exchanges built by Sent, in creation order. The mocked exchange repository answers
        /// queries from this list only when both the connection identifier and the ExchangeGuid
        /// match. Notice expects the list to hold exactly one exchange.
        /// </summary>
        readonly List<IDocumentExchange> _sent = new List<IDocumentExchange>();
        /// <summary>
        /// A loose mock, so IsInnerContractor returns false unless set up. The tests show that this
        /// choice decides the exchange type. An invoice sent to _self is stored as
        /// OuterCommercialInvoice by default, and as CommercialInvoice once _self is set up as
        /// inner.
        /// </summary>
        readonly Mock<ICounterAgentWcfService> _contractors = new Mock<ICounterAgentWcfService>();
        /// <summary>
        /// The container after EdoModule has initialized. It is internal so that
        /// EdoExchangesListTests can resolve its view models from it and register further
        /// instances.
        /// </summary>
        internal readonly IUnityContainer _container;

        public EdoIncomingFlowTests()
        {
            // Returns builds a new exchange on each call. The entity type is created by
            // reflection, with true allowing a non-public constructor, so the flow works on the
            // DAL's own entity behaviour rather than on a mock.
            _dal.Setup(f => f.Repositories.DocumentExchangeRepository.CreateNew()).Returns(() => new DocumentExchangeBuilder(
                (IDocumentExchange)Activator.CreateInstance(typeof(IDocumentExchange).Assembly.GetType("LANBEREL.Edo.DAL.Entities.DocumentExchangeEntity"), true)));
            // The documents the DAL would store: its own entities behind its own builder.
            var dal = typeof(IDocument).Assembly;
            // Each call gets a fresh DocumentBuilder over a fresh DocumentEntity, both reached by
            // reflection. As a result Configure, the associations, Content and the signature lists
            // behave as the DAL's entities do.
            _dal.Setup(f => f.Repositories.DocumentRepository.CreateNew()).Returns(() => (IDocumentBuilder)Activator.CreateInstance(
                dal.GetType("LANBEREL.Edo.DAL.Builders.DocumentBuilder"), Activator.CreateInstance(dal.GetType("LANBEREL.Edo.DAL.Entities.DocumentEntity"))));
            // This id matches the sender participant that Received writes, the _sender
            // connection's abonent, and the contractor query below.
            _partner.SetupGet(p => p.AbonentIdentifier).Returns("partner-id");
            // Routes always returns this empty array. AddRoute therefore never changes it and only
            // records the connection identifier in _routes.
            _partner.SetupGet(p => p.Routes).Returns(new IContractorRoute[0]);
            _partner.Setup(p => p.AddRoute(It.IsAny<Guid>(), It.IsAny<ContractorRouteState>())).Callback<Guid, ContractorRouteState>((c, s) => _routes.Add(c));
            // Only a query whose AbonentIdentifier is "partner-id" finds the partner. Queries for
            // any other abonent get the default mock's result.
            _dal.Setup(f => f.Repositories.ContractingPartyRepository.Query(It.Is<EdoContractorQueryParam>(q => q.AbonentIdentifier == "partner-id")))
                .Returns(new[] { _partner.Object });
            // The sending side: the partner's own connection, and this connection's company as its contractor.
            _sender.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            // Marks this connection as the partner's. Package file names and the sender id inside
            // notices are expected to carry this value.
            _sender.SetupGet(c => c.AbonentIdentifier).Returns("partner-id");
            // Matches the receiving connection's abonent and the recipient that Received writes,
            // for example the "self-id" part of the expected letter file name.
            _self.SetupGet(p => p.AbonentIdentifier).Returns("self-id");
            // The sending side's database holds the exchanges it sent.
            _dal.Setup(f => f.Repositories.DocumentExchangeRepository.Query(It.IsAny<EdoExchangeQueryParam>(), It.IsAny<IInclude<IDocumentExchange>[]>()))
                .Returns((EdoExchangeQueryParam q, IInclude<IDocumentExchange>[] i) => _sent.Where(e =>
                    q.RelatedConnectionsIdentifiers.Contains(e.AssociatedConnection.Identifier.ToString()) && q.ExchangeGuids.Contains(e.ExchangeGuid)).ToList());
            // A fresh identifier for each test instance. The invitation test compares _routes
            // against this value.
            _connection.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            _connection.SetupGet(c => c.AbonentIdentifier).Returns("self-id");
            // Both the certificate and its thumbprint are served, so the signing code can use the
            // certificate directly or look it up by thumbprint.
            _connection.SetupGet(c => c.Company.CeoCertificate).Returns(Certificate);
            _connection.SetupGet(c => c.Company.CeoCertificateThumbprint).Returns(Certificate.Thumbprint);
            // A plain mock. Every member other than ProductVersion returns its type's default
            // value.
            var resources = new Mock<IVariableResources>();
            resources.SetupGet(r => r.ProductVersion).Returns("1.0");
            var settings = new Mock<IApplicationSettingsService>();
            // Turns on the documents page setting. Any other boolean setting read through this
            // mock returns false.
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            // The operator's info service, a server we lack, knows the partner as its own subscriber.
            _contractors.Setup(c => c.IsInnerContractor(_partner.Object)).Returns(true);
            // The mocks are handed to the shell with Keep before EdoModule initializes, so the
            // module's registrations run with them in place.
            _container = ModuleStart.MainShell()
                .Keep(_dal.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(resources.Object)
                .Keep(_contractors.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule)).Container;
        }

        /// <summary>The flow as the mail dispatcher reads it from the logic layer's resources.</summary>
        internal IConfiguredExchangeFlowService Flow()
        {
            // Reads the flow configuration from the resources of the assembly that holds
            // ClientDispatcher. The configuration is deserialized and wrapped in a proxy, and a
            // newly configured flow is returned on each call. The stream is disposed once
            // Configure returns, because the configuration object has been fully deserialized by
            // then. A changed resource name makes GetManifestResourceStream return null.
            using (var stream = typeof(ClientDispatcher).Assembly.GetManifestResourceStream("LANBEREL.Edo.LogicLayer.Exchange.Flow.Config.Flow.Config.xml"))
                return _container.Resolve<IExchangeFlowService>().Configure(
                    new ExchangeFlowConfigProxy(_container.Resolve<ISerializationService>().Deserialize<ExchangeFlowConfig>(stream)));
        }

        /// <summary>The package as the sending side writes it, read back as the dispatcher reads a received one.</summary>
        internal INewPackageBuilder Received(DocumentExchangeType exchange, int transactionCode, string transactionType,
            ParticipantRole sender, ParticipantRole recipient, DocumentType documentType, byte[] document)
        {
            var build = _container.Resolve<IPackageBuildService>();
            // Picks the builder for the exchange type and starts it over a default package for the
            // document type.
            var builder = build.GetBuilderBy(exchange).CreateNew(new DefaultPackage(documentType));
            // "exchange-1" becomes the exchange's ExchangeGuid, as the invitation test checks.
            // "group-1" is the group.
            builder.SetupExchange(exchange, "exchange-1", transactionCode, transactionType, "group-1");
            // The partner sends and this company receives, so the flow running on _connection
            // resolves the counterparty to _partner through the contractor query.
            builder.SetupParticipants(sender, "partner-id", recipient, "self-id");
            // The document is added without any certificates, so it goes unsigned. The Second of
            // the returned pair is the file's description entry, and it gets its type code and
            // original file name next.
            var file = builder.AddFile(document, false, false, new X509Certificate2[0]);
            file.Second.DocumentTypeCode = (int)documentType;
            file.Second.OriginalFileName = "document.xml";
            // Writes the description into the package before GetResult. Read later finds it
            // through GetDescriptionFile.
            builder.PackDescription();
            return Read(builder.GetResult());
        }

        /// <summary>A package written as the mail carries it and read back, unwrapped, as the dispatcher reads a received one.</summary>
        INewPackageBuilder Read(IPackage sent)
        {
            var build = _container.Resolve<IPackageBuildService>();
            var files = _container.Resolve<IPackageFileFacadeService>();
            // The package is written into memory and the position is reset to 0. Without the
            // reset, reading would start at the end of what was just written.
            var stream = new MemoryStream();
            var packages = _container.Resolve<IPackageService<IPackageValidationResult>>();
            packages.Write(sent, stream);
            stream.Position = 0;
            // An empty package from the default builder, which Read fills from the stream.
            var package = build.GetDefaultBuilder().CreateNew().GetResult();
            packages.Read(package, stream);
            // Unwraps with the same Certificate that signing uses.
            packages.Unwrap(package, Certificate);
            // Returns a builder over the read package and its parsed description, which is the
            // form Flow().Run takes.
            return build.GetDefaultBuilder().CreateNew(package, files.To<IPackageDescription>(package.GetDescriptionFile()));
        }

        /// <summary>A document of the partner's connection to this one.</summary>
        internal IDocument Document(DocumentType type, string name, byte[] content)
        {
            // The name serves as all three text fields and the date is the current UTC time. The
            // document belongs to the partner's connection and is addressed to _self.
            var document = _dal.Object.Repositories.DocumentRepository.CreateNew().Configure(name, name, name, DateTime.UtcNow, type)
                .AssociateWithConnection(_sender.Object).AssociateWithContractingParty(_self.Object).Done();
            // CancellationRequest rewinds Content after this write before handing the document to
            // a processor, so the read position is left where the write ends.
            document.Content.WriteData(content);
            return document;
        }

        /// <summary>The package of a document as this program sends it: in the exchange the factory's creator
        /// makes for it, signed with the company's certificate and packed by the exchange's packager.</summary>
        internal INewPackageBuilder Sent(IDocument document)
        {
            // Creates the exchange the way this program does when sending: a creator chosen from
            // the document list, for _self.
            var exchange = _container.Resolve<IDocExFactory>().GetDocExchangeCreator(new[] { document }).For(_self.Object).Create(document);
            // The exchange is added to _sent before packaging. That way a receipt notice replied
            // to it can later be found through the exchange repository query.
            _sent.Add(exchange);
            // Signs the exchange's documents with Certificate, reporting to a mock progress
            // report.
            new SignDocumentExchangeActivity(exchange, Certificate, _dal.Object, _container.Resolve<IPackageFileFacadeService>()).Run(new Mock<IProgressReport>().Object);
            // The packager chosen for this exchange builds the outgoing package, and Read turns it
            // into the received form.
            return Read(_container.Resolve<IPackagingService>().GetPackager(exchange).BuildPackage(exchange));
        }

        /// <summary>The exchange the flow made for a received document, with the document stored in its first transaction.</summary>
        IDocument Stored(DictionaryFlowContext context, DocumentExchangeType type, IDocument sent)
        {
            // The flow stores the exchange it made or found under TargetExchange in the context.
            var exchange = context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
            Assert.Equal(type, exchange.Type);
            Assert.Same(_partner.Object, exchange.TargetContractingParty);
            Assert.Equal(TransactionDirection.In, exchange.FirstTransaction.Direction);
            var stored = exchange.FirstTransaction.RelatedDocuments.Single();
            Assert.Equal(sent.Type, stored.Type);
            // Compares full contents, so the received document must match the sent one byte for
            // byte.
            Assert.Equal(sent.Content.ReadAllBytes(), stored.Content.ReadAllBytes());
            return stored;
        }

        /// <summary>The receipt notice of a reply as the dispatcher sends it, received by the sending connection:
        /// stored, with its signature, in the transaction of its type in the exchange the sender sent.</summary>
        IDocument Notice(INewPackageBuilder reply, TransactionType type)
        {
            // The reply returned by the flow is still a builder, so its description has to be
            // packed before GetResult, as in Received.
            reply.PackDescription();
            // Runs in a context of the sender's connection. The repository query matches _sent
            // only by that connection's identifier together with the ExchangeGuid.
            Flow().Run(Read(reply.GetResult()), Context(_sender.Object));
            // Takes the last transaction of the given type, because an exchange may hold several,
            // and expects exactly one document in it.
            var notice = _sent.Single().RelatedTransactions.Last(t => t.Type == type).RelatedDocuments.Single();
            Assert.Equal(DocumentType.NoteConfirm, notice.Type);
            Assert.True(notice.DocumentSignatures.Single().IsCorrect);
            return notice;
        }

        /// <summary>The participant a receipt notice of the transaction names as the sender of the received document.</summary>
        string SenderIn(IDocExTransaction notice)
        {
            // Deserializes the notice's only document as the notice format and returns the EDO
            // participant id from the section that names the received document's sender.
            return _container.Resolve<ISerializationService>().Deserialize<Izvpol.Файл>(notice.RelatedDocuments.Single().Content).Документ.ОтпрДок.ИдУчастЭДО;
        }

        /// <summary>What the dispatcher of a connection (this one unless given) puts into the flow's context.</summary>
        internal DictionaryFlowContext Context(IConnection connection = null)
        {
            // A new context for each call, so no data set by one flow run carries over into
            // another.
            var context = new DictionaryFlowContext();
            // Keys are stored as the enum's string value, which is the same form GetData is read
            // with elsewhere, for example TargetExchange.ToStringValue().
            Action<ExchangeActionsContextParams, object> put = (key, value) => context.PutData(key.ToStringValue(), value);
            // A default mock message. EdoExchangesListTests replaces it with one that has an
            // identifier.
            put(ExchangeActionsContextParams.CurrentMessage, new Mock<IMessage> { DefaultValue = DefaultValue.Mock }.Object);
            put(ExchangeActionsContextParams.DalFacade, _dal.Object);
            // The receiving connection unless another is passed; Notice passes _sender.
            put(ExchangeActionsContextParams.Connection, connection ?? _connection.Object);
            put(ExchangeActionsContextParams.SerializationService, _container.Resolve<ISerializationService>());
            put(ExchangeActionsContextParams.PackageFileFacadeService, _container.Resolve<IPackageFileFacadeService>());
            put(ExchangeActionsContextParams.DocumentTransformFactory, _container.Resolve<IDocumentTransformFactory>());
            put(ExchangeActionsContextParams.ExchangeFactory, _container.Resolve<IDocExFactory>());
            put(ExchangeActionsContextParams.EDOSettingsService, _container.Resolve<IEdoSettingsService>());
            put(ExchangeActionsContextParams.VarResources, _container.Resolve<IVariableResources>());
            put(ExchangeActionsContextParams.ReportingStatistic, _container.Resolve<IEdoReportingStatisticRepository>());
            put(ExchangeActionsContextParams.SearchParamService, _container.Resolve<IEdoSearchParamEngineService>());
            put(ExchangeActionsContextParams.WcfFactory, _container.Resolve<IWcfFactory>());
            put(ExchangeActionsContextParams.ContentParserFactory, _container.Resolve<IDocumentContentParserFactory>());
            put(ExchangeActionsContextParams.EventAggregator, _container.Resolve<IEventAggregator>());
            put(ExchangeActionsContextParams.RoleDetector, _container.Resolve<IRoleDetector>());
            put(ExchangeActionsContextParams.CryptoService, _container.Resolve<ICryptoService>());
            put(ExchangeActionsContextParams.IdentityService, _container.Resolve<IWindowsIdentifyService>());
            put(ExchangeActionsContextParams.DocumentSummaryService, _container.Resolve<IDocumentSummaryService>());
            put(ExchangeActionsContextParams.PackBuildService, _container.Resolve<IPackageBuildService>());
            return context;
        }

        [Fact]
        public void IncomingInvitation_OpensItsExchangeAndARouteToTheInvitingCounterparty()
        {
            // An invitation from the partner, with the recipient's role set to Owner, and a
            // minimal XML body.
            var input = Received(DocumentExchangeType.Invitation, (int)TransactionType.Invitation, TransactionType.Invitation.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Owner, DocumentType.Invitation, Encoding.UTF8.GetBytes("<Приглашение/>"));
            var context = Context();

            Flow().Run(input, context);

            var exchange = context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
            Assert.Equal(DocumentExchangeType.Invitation, exchange.Type);
            // The exchange takes the identifier written into the package by Received.
            Assert.Equal("exchange-1", exchange.ExchangeGuid);
            Assert.Same(_partner.Object, exchange.TargetContractingParty);
            // Among the transactions there must be a delivered, incoming SENTED one.
            Assert.Contains(exchange.RelatedTransactions, t => t.Type == TransactionType.SENTED && t.Status == TransactionStatus.Delivered && t.Direction == TransactionDirection.In);
            // Exactly one route is added, and it points at the receiving connection.
            Assert.Equal(new[] { _connection.Object.Identifier }, _routes);
        }

        /// <summary>An invoice of the format's version 5.02.</summary>
        internal byte[] Invoice()
        {
            // A minimal invoice: only the file id, the program and format version, the form code,
            // and the number, date and currency of the invoice.
            var invoice = new SFAKT.Файл
            {
                ИдФайл = "ON_SFAKT_A_B_20240131_F1", ВерсПрог = "P1", ВерсФорм = SFAKT.ФайлВерсФорм.Item502,
                Документ = new SFAKT.ФайлДокумент
                {
                    КНД = SFAKT.ФайлДокументКНД.Item1115101,
                    СвСчФакт = new SFAKT.ФайлДокументСвСчФакт { НомерСчФ = "42", ДатаСчФ = "31.01.2024", КодОКВ = "643" }
                }
            };
            // Serialized in Windows-1251. Serialize returns a stream, which is cast to
            // MemoryStream; ToArray copies its whole content whatever the current position is.
            using (var xml = (MemoryStream)_container.Resolve<ISerializationService>().Serialize(invoice, Encoding.GetEncoding(1251)))
                return xml.ToArray();
        }

        [Fact]
        public void IncomingInvoice_IsStoredInItsNewExchangeAndAReceiptNoticeIsSignedForTheReply()
        {
            // A CommercialInvoice exchange with transaction code 1 and both participant roles set
            // to Sender.
            var input = Received(DocumentExchangeType.CommercialInvoice, 1, TransactionType.Original.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Sender, DocumentType.CommercialInvoice, Invoice());
            var context = Context();

            // Run returns the reply packages the flow builds for the dispatcher to send.
            var replies = Flow().Run(input, context);

            var exchange = context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
            Assert.Equal(DocumentExchangeType.CommercialInvoice, exchange.Type);
            Assert.Equal(TransactionStatus.Delivered, exchange.FirstTransaction.Status);
            Assert.Equal(TransactionDirection.In, exchange.FirstTransaction.Direction);
            // Exactly one reply is expected, and its description is read.
            var reply = replies.Single().PackageDescription;
            Assert.Equal(1, reply.ExchangeTypeCode);
            Assert.Equal(TransactionType.ReceiptNotice.ToStringValue(), reply.TransactionType);
            // The reply's single document carries exactly one signature, in the CEO role.
            Assert.Equal(SignerRole.CEO, reply.Documents.Single().Signatures.Single().Role);
            // The receipt notice stored in the exchange must name the partner as the sender of the
            // invoice.
            Assert.Equal("partner-id", SenderIn(exchange.RelatedTransactions.Single(t => t.Type == TransactionType.ReceiptNotice)));
        }

        [Fact]
        public void Letter_WithTwoAttachmentsAsTheLetterScreenSendsIt_IsStoredWithItsAttachments_AndItsReceiptNoticeByTheSender()
        {
            // A unique folder under the temp path; the "N" format gives 32 hex digits with no
            // separators.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "договор.txt"), "условия");
            File.WriteAllText(Path.Combine(folder, "акт.txt"), "работы");
            // Reload returns the document it was given, so the screen keeps working on the same
            // draft object.
            _dal.Setup(f => f.Repositories.DocumentRepository.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((IDocument d, IInclude<IDocument>[] i) => d);
            // The screen's own import of a folder's files; the exchange and the mail it starts are the sender's below.
            var module = _container.Resolve<IEdoActivitiesSet>();
            // Only the import for this folder is passed on to the module's own activity set. Every
            // other activity returns a default mock.
            var activities = new Mock<IEdoActivitiesSet> { DefaultValue = DefaultValue.Mock };
            activities.Setup(a => a.GetImportDocumentsActivity(It.IsAny<Action<Stream, string>>(), folder))
                .Returns((Action<Stream, string> add, string path) => module.GetImportDocumentsActivity(add, path));
            // Registered after the module's own set has been resolved above, so the screen
            // resolved below gets the mock set.
            _container.RegisterInstance(activities.Object);
            // The folder the user picks in the screen's folder dialog.
            var dialogs = new Mock<IDialogService>();
            // The folder dialog always answers OK with the temp folder.
            dialogs.Setup(d => d.ExecuteSelectFolderDialog()).Returns(new Pair<System.Windows.Forms.DialogResult, string>(System.Windows.Forms.DialogResult.OK, folder));
            _container.RegisterInstance(dialogs.Object);
            // An empty draft letter. Send fills its content, which is later deserialized as the
            // letter file.
            var draft = Document(DocumentType.Letter, "Договор", new byte[0]);
            var screen = _container.Resolve<ISendMessageViewModel>();
            // The screen is resolved before this publish, so it can receive the draft in edit
            // mode.
            _container.Resolve<IEventAggregator>().GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { ViewMode = ViewMode.Edit, Document = draft });
            screen.Commands["AddAttachments"].Execute(null);
            // Only the contract file is marked as needing a signature.
            screen.Attachments.Single(a => a.Name == "договор.txt").NeedSignature = true;
            screen.LetterTheme = "Договор";
            screen.Commands["Send"].Execute(null);
            var context = Context();

            // Packages the letter as this program sends it and takes the first reply.
            var reply = Flow().Run(Sent(draft), context).First();

            var letter = Stored(context, DocumentExchangeType.Letter, draft);
            Assert.True(letter.DocumentSignatures.Single().IsCorrect);
            var sent = _container.Resolve<ISerializationService>().Deserialize<Letter.Файл>(draft.Content);
            // The stored letter is named after the file id inside the sent letter, plus ".xml".
            Assert.Equal(sent.ИдФайл + ".xml", letter.Name);
            // The file id begins with the partner's id and then this company's id.
            Assert.StartsWith("LETTER_partner-id_self-id_", sent.ИдФайл);
            var attachments = letter.Attachments.OrderBy(a => a.Name).ToList();
            // Sorted by name, the act comes before the contract, so attachments[1] is the
            // contract.
            Assert.Equal(new[] { "акт.txt", "договор.txt" }, attachments.Select(a => a.Name));
            Assert.Equal("условия", Encoding.UTF8.GetString(attachments[1].Content.ReadAllBytes()));
            // The contract, which was marked for signature, requires a resolution. The act only
            // requires an external view.
            Assert.Equal(new[] { AttachmentStatus.ResolutionRequired, AttachmentStatus.ExternalViewRequired }, attachments.Select(a => a.AttachmentStatus).ToArray());
            // Each attachment is expected to carry exactly one correct signature.
            Assert.All(attachments, a => Assert.True(a.DocumentSignatures.Single().IsCorrect));
            Notice(reply, TransactionType.ReceiveConfirmationNotification);
            // Runs only when every assertion before it passes; a failed test leaves the folder in
            // the temp path.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Invoice_AsThisProgramSendsIt_IsStoredWithItsSignature_AndTheReceiptNoticeInTheSendersExchange()
        {
            // With _self not set up as inner, the invoice goes as an outer exchange, and its
            // notice is a Confirm transaction.
            var invoice = Document(DocumentType.SellerInvoice, "ON_SFAKT_A_B_20240131_F1.xml", Invoice());

            var context = Context();
            var reply = Flow().Run(Sent(invoice), context).Single();

            var stored = Stored(context, DocumentExchangeType.OuterCommercialInvoice, invoice);
            Assert.Equal("ON_SFAKT_A_B_20240131_F1.xml", stored.Name);
            Assert.True(stored.DocumentSignatures.Single().IsCorrect);
            Notice(reply, TransactionType.Confirm);
        }

        [Fact]
        public void Invoice_ToASubscriberOfTheOperator_IsStoredInAnInvoiceExchange_AndTheBuyersReceiptNoticeInTheSellersExchange()
        {
            // The operator's info service knows this company, the buyer, as its own subscriber too.
            _contractors.Setup(c => c.IsInnerContractor(_self.Object)).Returns(true);
            // Here _self is inner as well, so the stored exchange is a CommercialInvoice and the
            // notice is a ReceiptNotice.
            var invoice = Document(DocumentType.SellerInvoice, "ON_SFAKT_A_B_20240131_F1.xml", Invoice());

            var context = Context();
            var reply = Flow().Run(Sent(invoice), context).Single();

            // Checks the stored invoice, including its single correct signature.
            Assert.True(Stored(context, DocumentExchangeType.CommercialInvoice, invoice).DocumentSignatures.Single().IsCorrect);
            Notice(reply, TransactionType.ReceiptNotice);
        }

        [Fact]
        public void TorgDocument_AsThisProgramSendsIt_IsStoredInItsNewExchange_AndItsReceiptNoticeByTheSender()
        {
            // A minimal torg document, whose file id is the name without ".xml".
            var torg = Document(DocumentType.TitleBuer, "DP_TOVTORGPR_A_B_20240131_F1.xml", Encoding.UTF8.GetBytes("<Файл ИдФайл=\"DP_TOVTORGPR_A_B_20240131_F1\"/>"));

            var context = Context();
            var reply = Flow().Run(Sent(torg), context).Single();

            // Stored as an OuterTorg exchange under the same file name.
            Assert.Equal("DP_TOVTORGPR_A_B_20240131_F1.xml", Stored(context, DocumentExchangeType.OuterTorg, torg).Name);
            // The last Confirm transaction in the receiver's exchange names the partner as the
            // sender.
            Assert.Equal("partner-id", SenderIn(context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue())
                .RelatedTransactions.Last(t => t.Type == TransactionType.Confirm)));
            Notice(reply, TransactionType.Confirm);
        }

        [Fact]
        public void Package_OfAnExchangeTheFlowDoesNotDescribe_IsRefused()
        {
            // A correction invoice exchange, which the flow configuration does not describe. Its
            // one-byte body is never parsed.
            var input = Received(DocumentExchangeType.CorrectionCommercialInvoice, 1, TransactionType.Original.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Sender, DocumentType.CommercialInvoice, new byte[] { 1 });

            // The flow refuses with an ApplicationException whose message names the exchange.
            var error = Assert.Throws<ApplicationException>(() => Flow().Run(input, Context()));
            Assert.Contains("Обмен 4 ", error.Message);
        }


        /// <summary>The exchange the flow made for an invoice received from the partner, with what the answers to it need:
        /// the operator's info service knowing the partner's address, and the messages the DAL would store.</summary>
        IDocumentExchange ReceivedInvoice()
        {
            var context = Context();
            // Running the flow first gives an incoming invoice exchange. The answers in later
            // tests build on that exchange.
            Flow().Run(Received(DocumentExchangeType.CommercialInvoice, 1, TransactionType.Original.ToStringValue(),
                ParticipantRole.Sender, ParticipantRole.Sender, DocumentType.CommercialInvoice, Invoice()), context);
            // The answers need the partner's settings. Only the code "partner-id" gets an email
            // address.
            _contractors.Setup(c => c.GetSettingsFromServerByCode("partner-id")).Returns(new AbonentSettingsDto { Email = "partner@edo" });
            // Each call creates a fresh message entity by reflection and gives it a MIME strategy
            // before wrapping it in a builder.
            _dal.Setup(f => f.Repositories.MessageRepository.CreateNew()).Returns(() =>
            {
                var message = (IMessage)Activator.CreateInstance(typeof(IMessage).Assembly.GetType("LANBEREL.Edo.DAL.Entities.MessageEntity"));
                message.SetMimeStrategy(new MessageMimeStrategy());
                return new MessageBuilder(message);
            });
            return context.GetData<IDocumentExchange>(ExchangeActionsContextParams.TargetExchange.ToStringValue());
        }

        /// <summary>The partner's proposal to cancel the invoice, naming the invoice's file.</summary>
        IDocument CancellationRequest()
        {
            // The file id "document" matches the "document.xml" original name that Received gives
            // the invoice.
            var request = Document(DocumentType.LetterCancel, "ON_PRANNUL.xml", Encoding.UTF8.GetBytes("<Файл ИдФайл=\"document\"/>"));
            // A fresh package identifier for the request.
            request.InPackageId = Guid.NewGuid();
            // Rewinds the content after writing, so the processor reads the request from the
            // start.
            request.Content.Position = 0;
            return request;
        }

        [Fact]
        public void CancellationRequest_AcceptedByTheUser_TheConfirmationIsStoredAsOutgoing()
        {
            var exchange = ReceivedInvoice();

            // The acceptance processor is built for this request and runs on the received
            // invoice's exchange.
            _container.Resolve<IExchangeUserProcessingFactory>().GetAcceptCancellationProcessor(CancellationRequest()).Run(exchange);

            Assert.Equal(TransactionDirection.Out, exchange.RelatedTransactions.Single(t => t.Type == TransactionType.ConfirmationCancellation).Direction);
        }

        [Fact]
        public void CancellationRequest_RefusedByTheUser_TheRefusalIsStoredAsOutgoing()
        {
            var exchange = ReceivedInvoice();

            // The refusal carries a reason text along with the request.
            _container.Resolve<IExchangeUserProcessingFactory>().GetRejectCancellationProcessor(CancellationRequest(), "Поставка принята").Run(exchange);

            Assert.Equal(TransactionDirection.Out, exchange.RelatedTransactions.Single(t => t.Type == TransactionType.RejectCancellation).Direction);
        }

        [Fact]
        public void ReceiptNotice_TheUserSendsForAReceivedInvoice_IsStoredAsOutgoing_AndNamesThePartnerAsTheInvoicesSender()
        {
            var exchange = ReceivedInvoice();

            // The user's receipt notice for the invoice.
            _container.Resolve<IExchangeUserProcessingFactory>().GetNoteConfirmProcessor().Run(exchange);

            var notice = exchange.RelatedTransactions.Single(t => t.Type == TransactionType.NoteConfirm);
            Assert.Equal(TransactionDirection.Out, notice.Direction);
            Assert.Equal("partner-id", SenderIn(notice));
        }

        [Fact]
        public void Title_WhoseSendingFailed_IsSentAgainAsOutgoing()
        {
            var exchange = ReceivedInvoice();
            // A failed outgoing UPD transaction, added with its code, which the action is expected
            // to replace.
            var failed = exchange.AddTransaction(_connection.Object.Email, _partner.Object.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Failed, TransactionType.UPD, 42);
            // A customer title document in the failed transaction.
            failed.AddDocument(Document(DocumentType.CustomerInvoice, "ON_SCHFDOPPOK.xml", Encoding.UTF8.GetBytes("<Файл><Документ КНД=\"1115132\"/></Файл>")));
            var context = Context();
            // The action finds the exchange through TargetExchange, so it is put into the context
            // before Execute.
            context.PutData(ExchangeActionsContextParams.TargetExchange.ToStringValue(), exchange);

            // The action's context takes no first argument here, only the flow context.
            new RecreateTitleCustomerAction().Execute(new ActionContext(null, context));

            // The last UPD transaction is a new one, not the failed one, and it is outgoing.
            var again = exchange.RelatedTransactions.Last(t => t.Type == TransactionType.UPD);
            Assert.NotSame(failed, again);
            Assert.Equal(TransactionDirection.Out, again.Direction);
        }

        [Fact]
        public void TorgDocument_ThisProgramSent_TheCounterpartysSupplementaryDeliveryIsStoredAsIncoming()
        {
            var torg = Document(DocumentType.TitleBuer, "DP_TOVTORGPR_A_B_20240131_F1.xml", Encoding.UTF8.GetBytes("<Файл ИдФайл=\"DP_TOVTORGPR_A_B_20240131_F1\"/>"));
            var factory = _container.Resolve<IDocExFactory>();
            // This program's own torg exchange for _self, which is an OuterTorg.
            var exchange = factory.GetDocExchangeCreator(new[] { torg }).For(_self.Object).Create(torg);
            Assert.Equal(DocumentExchangeType.OuterTorg, exchange.Type);

            // A creator for the same exchange type on the partner's connection, with IsOutput set.
            // The result is cast, because UpdateTransactions is on IWithUpdateTransactionsCreator.
            var creator = (IWithUpdateTransactionsCreator)factory.GetDocExchangeCreator(exchange.Type, _sender.Object,
                new Dictionary<ExchangeCreateParam, object> { { ExchangeCreateParam.IsOutput, true } });

            // A supplementary delivery added to the exchange is expected to be incoming.
            Assert.Equal(TransactionDirection.In, creator.UpdateTransactions(exchange, TransactionType.SupplementaryDelivery).Direction);
        }

        [Fact]
        public void CustomerTitle_ReadyToSend_IsSignedForTheSeller()
        {
            var exchange = ReceivedInvoice();
            // A created, outgoing SendResponse transaction whose code is the enum value cast to
            // byte.
            var answer = exchange.AddTransaction(_connection.Object.Email, _partner.Object.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Created, TransactionType.SendResponse, (byte)TransactionType.SendResponse);
            answer.AddDocument(Document(DocumentType.CustomerInvoice, "ON_SCHFDOPPOK.xml", Encoding.UTF8.GetBytes("<Файл><Документ КНД=\"1115132\"/></Файл>")));

            // The customer title processor runs on the whole exchange.
            _container.Resolve<IExchangeUserProcessingFactory>().GetTitleCustomerProcessor().Run(exchange);

            // The document in the answer transaction ends up with exactly one correct signature.
            Assert.True(answer.RelatedDocuments.Single().DocumentSignatures.Single().IsCorrect);
        }

        [Fact]
        public void ClarificationNotice_ToALegalEntity_DescribesItAsAnOrganization()
        {
            var exchange = ReceivedInvoice();
            // The setups come after the exchange is made and take effect for the processor that
            // runs later.
            _partner.SetupGet(p => p.LegalInfo.PartyLawType).Returns(LawType.Legal);
            _partner.SetupGet(p => p.LegalInfo.Kpp).Returns("770001001");
            // An empty outgoing transaction, which the processor fills with the clarification
            // notice.
            var clarification = exchange.AddTransaction(_connection.Object.Email, _partner.Object.Email, string.Empty, string.Empty,
                TransactionDirection.Out, TransactionStatus.Created, TransactionType.RearrangementAccepted, (byte)TransactionType.RearrangementAccepted);

            // Built directly with its services, a reason text and the invoice document type.
            new CommonNoteOfClarificationCreateProcessor(_dal.Object, _container.Resolve<IVariableResources>(), _container.Resolve<ISerializationService>(),
                _container.Resolve<IDocumentTransformFactory>(), "Нет подписи", DocumentType.CommercialInvoice).Run(exchange);

            // The notice's sender section must be the legal-entity form and carry the partner's
            // KPP.
            var notice = _container.Resolve<ISerializationService>().Deserialize<Uvutoch.Файл>(clarification.RelatedDocuments.Single().Content);
            Assert.Equal("770001001", Assert.IsType<Uvutoch.СвУчастЭДОЮЛ>(notice.Документ.ОтпрДок.Item).КПП);
        }
    }
}
