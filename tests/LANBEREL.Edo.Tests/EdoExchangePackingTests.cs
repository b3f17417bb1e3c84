/*
 * Drives an invoice through the EDO module's own Unity registrations, with the DAL, unit of work,
 * counterparty service and application settings replaced by mocks. SignAndPack creates the
 * exchange through IDocExFactory, signs it with the test certificate and builds the package with
 * the packager chosen for that exchange. It then writes the package to a stream and reads it back
 * to return its description. The DAL mock is shared by the container and the signing activity. The
 * remaining tests check a package builder's Clone, the zipping of a package file and the round
 * trip of a refusal notice form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Services;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using Uvutoch = Edo.Repository.Xml.Format.UVUTOCH;

namespace LANBEREL.Edo.Tests
{
    /// <summary>An invoice's way out through the module's registrations: its exchange, signature and package.</summary>
    public class EdoExchangePackingTests
    {
        /// <summary>
        /// One test certificate serves the whole class; its thumbprint is the only one the
        /// AddSignature setup in Invoice matches.
        /// </summary>
        static readonly X509Certificate2 Certificate = TestCertificates.Rsa("EDO packing test");

        readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        readonly Mock<ICounterAgentWcfService> _contractors = new Mock<ICounterAgentWcfService>();
        readonly IUnityContainer _container;

        public EdoExchangePackingTests()
        {
            // The exchange the DAL would store: its own entity behind the repository's builder.
            _dal.Setup(f => f.Repositories.DocumentExchangeRepository.CreateNew()).Returns(() => new DocumentExchangeBuilder(
                (IDocumentExchange)Activator.CreateInstance(typeof(IDocumentExchange).Assembly.GetType("LANBEREL.Edo.DAL.Entities.DocumentExchangeEntity"), true)));
            var settings = new Mock<IApplicationSettingsService>();
            // Only this setting is stubbed; any other GetSetting call on the loose mock returns
            // the type's default value.
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            _container = ModuleStart.MainShell()
                .Keep(_dal.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(_contractors.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule)).Container;
        }

        static IDocument Invoice(IConnection connection, IContractingParty contractor)
        {
            var signatures = new List<ISignature>();
            var document = new Mock<IDocument>();
            // SetupAllProperties lets DocumentSignatures keep the list assigned next; the SetupGet
            // calls after it then pin the remaining properties.
            document.SetupAllProperties();
            document.Object.DocumentSignatures = signatures;
            document.SetupGet(d => d.Type).Returns(DocumentType.SellerInvoice);
            document.SetupGet(d => d.Connection).Returns(connection);
            document.SetupGet(d => d.AssociateContractingParty).Returns(contractor);
            document.SetupGet(d => d.Content).Returns(new MemoryStream(new byte[] { 1, 2, 3 }));
            document.SetupGet(d => d.Attachments).Returns(new IAttachment[0]);
            // The callback adds each signature to the same list DocumentSignatures returns, so the
            // signing activity sees its signature on the document; the setup matches only the test
            // certificate's thumbprint.
            document.Setup(d => d.AddSignature(It.IsAny<Stream>(), Certificate.Thumbprint)).Returns<Stream, string>((s, t) =>
            {
                var signature = new Mock<ISignature>();
                signature.SetupAllProperties();
                // ReadBytes reads from the stream's current position, so the copied content is
                // whole only when the stream passed in is at its start.
                signature.SetupGet(g => g.Content).Returns(new MemoryStream(new BinaryReader(s).ReadBytes((int)s.Length)));
                signatures.Add(signature.Object);
                return signature.Object;
            });
            return document.Object;
        }

        IPackageDescription SignAndPack(bool innerContractor, out IDocumentExchange exchange)
        {
            var connection = new Mock<IConnection>();
            connection.SetupGet(c => c.Email).Returns("self@edo");
            connection.SetupGet(c => c.AbonentIdentifier).Returns("self-id");
            var contractor = new Mock<IContractingParty>();
            contractor.SetupGet(c => c.Email).Returns("partner@edo");
            contractor.SetupGet(c => c.AbonentIdentifier).Returns("partner-id");
            // innerContractor decides which exchange type is created: true leads to
            // CommercialInvoice and false to OuterCommercialInvoice in the tests below.
            _contractors.Setup(c => c.IsInnerContractor(contractor.Object)).Returns(innerContractor);
            var invoice = Invoice(connection.Object, contractor.Object);

            exchange = _container.Resolve<IDocExFactory>().GetDocExchangeCreator(new[] { invoice }).For(contractor.Object).Create(invoice);
            var sign = new SignDocumentExchangeActivity(exchange, Certificate, _dal.Object, _container.Resolve<IPackageFileFacadeService>());
            sign.Run(new Mock<IProgressReport>().Object);
            // A halted signing would leave nothing signed to pack, so the test stops here.
            Assert.False(sign.IsHalted);
            var package = _container.Resolve<IPackagingService>().GetPackager(exchange).BuildPackage(exchange);

            // Written and read back as the receiving side reads it.
            var files = _container.Resolve<IPackageFileFacadeService>();
            var stream = new MemoryStream();
            // Write and Read share one file facade; the stream is rewound between them, and Read
            // fills the empty DefaultPackage.
            new PackageService(files).Write(package, stream);
            stream.Position = 0;
            var read = new DefaultPackage(DocumentType.Unknown);
            new PackageService(files).Read(read, stream);
            return files.To<IPackageDescription>(read.GetDescriptionFile());
        }

        [Fact]
        public void Invoice_IsSignedAndPackedWithItsSignature()
        {
            IDocumentExchange exchange;
            var description = SignAndPack(true, out exchange);

            Assert.Equal(DocumentExchangeType.CommercialInvoice, exchange.Type);
            Assert.Equal((int)DocumentExchangeType.CommercialInvoice, description.ExchangeTypeCode);
            var document = description.Documents.Single();
            Assert.Equal((int)DocumentType.SellerInvoice, document.DocumentTypeCode);
            // The single document carries one signature, read back with the sender role.
            Assert.Equal(SignerRole.Sender, document.Signatures.Single().Role);
            Assert.Equal(DocumentExchangeStatus.Posted, exchange.Status);
        }

        [Fact]
        public void OuterInvoice_IsPackedUnderItsOneExchangeTypeAndItsRolesReadBack()
        {
            IDocumentExchange exchange;
            var description = SignAndPack(false, out exchange);

            Assert.Equal(DocumentExchangeType.OuterCommercialInvoice, exchange.Type);
            Assert.Equal((int)DocumentExchangeType.OuterCommercialInvoice, description.ExchangeTypeCode);
            // The description's ExchangeType string must map back to the same enum member through
            // its description text.
            Assert.Equal(DocumentExchangeType.OuterCommercialInvoice,
                description.ExchangeType.FromDescription<DocumentExchangeType>(StringComparison.InvariantCulture));
            Assert.Equal(ParticipantRole.Sender, description.Sender.Role);
            // For an outer invoice the recipient is read back as Owner and is identified by the
            // contractor's abonent id.
            Assert.Equal(ParticipantRole.Owner, description.Recipient.Role);
            Assert.Equal("partner-id", description.Recipient.Identifier);
        }

        [Fact]
        public void CorrectionInvoicePackage_KeepsItsMainDocumentCode_WhenCloned()
        {
            var builder = _container.Resolve<IPackageBuildService>().GetBuilderBy(DocumentExchangeType.CommercialInvoice)
                .CreateNew<CorrectionCommercialInvoicePackage>();
            // Clone must keep the main document code that was set on the builder.
            builder.SetupMainDocCode((int)DocumentType.NoteConfirm);

            Assert.Equal((int)DocumentType.NoteConfirm, builder.GetResult().Clone().MainDocumentTypeCode);
        }

        [Fact]
        public void PackedFile_IsUnzippedWhole_AfterItsContentWasReadToTheEnd()
        {
            var files = _container.Resolve<IPackageFileFacadeService>();
            var file = new StreamedPackageFile("invoice.xml", new MemoryStream()) { ContentAsArray = new byte[] { 1, 2, 3 } };
            files.Zip(file);
            // A signature check reads the content to its end.
            file.ContentAsStream.Position = file.ContentAsStream.Length;

            // UnZip must return the whole content even though the stream was left at its end.
            files.UnZip(file);

            Assert.Equal(new byte[] { 1, 2, 3 }, file.ContentAsArray);
        }

        [Fact]
        public void RefusalToSignNotice_IsWrittenAndReadBackWithItsFormCode()
        {
            var serialization = new XmlSerializationService(new XmlSerializersFactory());
            var notice = new Uvutoch.Файл { Документ = new Uvutoch.ФайлДокумент { КНД = Uvutoch.ФайлДокументКНД.Item1175002 } };

            var stream = serialization.Serialize(notice, System.Text.Encoding.GetEncoding(1251));
            // The stream is rewound before each read because ReadToEnd leaves it at its end; the
            // StreamReader is not disposed, so the stream stays open for the deserializing read.
            stream.Position = 0;

            Assert.Contains("КНД=\"1175002\"", new StreamReader(stream, System.Text.Encoding.GetEncoding(1251)).ReadToEnd());
            stream.Position = 0;
            Assert.Equal(Uvutoch.ФайлДокументКНД.Item1175002, serialization.Deserialize<Uvutoch.Файл>(stream).Документ.КНД);
        }
    }
}
