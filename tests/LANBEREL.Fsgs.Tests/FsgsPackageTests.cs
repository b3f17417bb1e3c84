/*
 * Builds FSGS exchange packages, saves them as zip bytes and reads them back with Package.Load,
 * then drives the message handling and packing services against Moq mocks of the data layer. All
 * encryption and signing goes through FakeCrypto. It prefixes a marker and reverses the bytes to
 * encrypt, and uses a plain SHA-256 digest as the signature, so expected contents and signatures
 * can be recomputed exactly in assertions. The Exchange, Stored and Pack helpers assemble a mocked
 * exchange with one transaction, pack it with PackageService, and read the zip that lands in the
 * transaction's ZipContent. Each test creates its own crypto and mocks, so tests share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Utility.Crypto;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Tests;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.FSGS.DAL.Enums;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsPackageTests
    {
        /// <summary>
        /// Sender identifier of the built packages; together with Department it appears in the
        /// expected package name asserted below.
        /// </summary>
        private const string Respondent = "srv.12345678";
        private const string Department = "045-001";
        /// <summary>
        /// Report body that is packed and then compared byte for byte with the file read back, so
        /// any change in transport encoding would fail the round trip.
        /// </summary>
        private static readonly byte[] Report = Encoding.UTF8.GetBytes("<report okpo=\"12345678\"><row n=\"1\">42</row></report>");

        /// <summary>
        /// Packs Report from the respondent to the department, adds the sender's signature and
        /// returns the zip bytes, passing the package's exchange ID out for comparison after
        /// reading.
        /// </summary>
        private static byte[] BuildReportPackage(FakeCrypto crypto, out string exchangeId)
        {
            var facade = new PackageFacade(new PackageBuilderParams
            {
                ExchangeType = ExchangeType.Report,
                TransactionType = TransactionType.Report,
                SenderRole = ParticipantRole.Respondent,
                SenderIdentificator = Respondent,
                SenderCertThumbprint = "CEO",
                RecipientRole = ParticipantRole.FsgsDepartment,
                RecipientIdentificator = Department,
                RecipientCertThumbprints = new List<string> { "TOGS" },
                SenderSystem = "srv",
                CryptoService = crypto,
                ReportInfo = new ReportInfo { FormName = "П-1", FormIdentifier = "0601009", Year = "2024", PeriodType = ReportPeriodType.Month, PeriodNumber = "3", Type = ReportType.Statistical }
            });
            var file = facade.AddDocument(new MemoryStream(Report), "P1.xml", ContentType.Xml, DocumentType.Report);
            // AddSign takes the file returned by AddDocument, so the document must be added before
            // it can be signed.
            facade.AddSign(file);
            // GetPackage is called only once per facade; a second call throws, as the naming test
            // shows.
            var package = facade.GetPackage();
            exchangeId = package.ExchangeID;
            using (var stream = new MemoryStream())
            {
                package.SaveZip(stream);
                // ToArray copies the whole buffer regardless of the stream position left by
                // SaveZip.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads a zip with the given crypto and discards the exchange GUID that Load returns
        /// through its out parameter. FakeCrypto keeps no key state, so any instance can decrypt
        /// what another one encrypted.
        /// </summary>
        private static Package Read(byte[] zip, FakeCrypto crypto)
        {
            string exchangeGuid;
            return Package.Load(new MemoryStream(zip), true, out exchangeGuid, crypto, null);
        }

        [Fact]
        public void ReportPackage_BuiltAndReadBack_KeepsReportSignatureAndDescription()
        {
            var crypto = new FakeCrypto();
            string exchangeId;
            var zip = BuildReportPackage(crypto, out exchangeId);

            var read = Read(zip, crypto);

            Assert.Equal(exchangeId, read.ExchangeID);
            Assert.Equal(ExchangeType.Report, read.ExchangeType);
            Assert.Equal(TransactionType.Report, read.TransactionType);
            Assert.Equal(Respondent, read.SenderID);
            Assert.Equal(ParticipantRole.FsgsDepartment, read.RecipientRole);
            // The file was added as P1.xml, but it is looked up by its lower-case name here, as
            // the packing test also does with ToLower.
            var report = read.GetFileByOriginalName("p1.xml");
            Assert.Equal(Report, report.Content);
            Assert.Equal(DocumentType.Report, report.DocumentType);
            // The sender's signature covers the plain report, before zipping and encryption.
            var signature = Assert.Single(report.Signatures);
            Assert.Equal(ParticipantRole.Respondent, signature.Signer);
            // The expected signature is recomputed from the plain report with the same SHA-256
            // helper, because GetSign in FakeCrypto is deterministic.
            Assert.Equal(FakeCrypto.Sign(Report), signature.Content);
            var description = read.FirstDocumentOfType<ReportDescriptionXml>(DocumentType.ReportDecription);
            Assert.Equal("0601009", description.Form.Identificator);
            // The expected period-type text corresponds to ReportPeriodType.Month given in the
            // builder parameters; the packing test below expects a different text for its report.
            Assert.Equal("месяц", description.PeriodType);
            Assert.Equal("статистический", description.ReportType);
        }

        [Fact]
        public void ReportPackage_GetsItsNameFromTheExchangeAndTransactionCodes_AndIsReturnedOnce()
        {
            // Only the fields the name needs are set: no roles, no sender thumbprint and an empty
            // recipient thumbprint list.
            var facade = new PackageFacade(new PackageBuilderParams
            {
                ExchangeType = ExchangeType.Report, TransactionType = TransactionType.Report, SenderIdentificator = Respondent,
                RecipientIdentificator = Department, RecipientCertThumbprints = new List<string>(), CryptoService = new FakeCrypto(),
                ReportInfo = new ReportInfo { Type = ReportType.Statistical }
            });

            // The expected name joins a prefix, the sender and recipient identifiers, the argument
            // passed in and two trailing codes with underscores, and ends in .zip.
            Assert.Equal("STAT_srv.12345678_045-001_abc_4_1.zip", facade.GetPackageName("abc"));
            facade.GetPackage();
            // After the first GetPackage a facade refuses to produce the package again and throws
            // FsgsException.
            Assert.Throws<FsgsException>(() => facade.GetPackage());
        }

        [Theory]
        [InlineData("missing entry")]
        [InlineData("truncated")]
        [InlineData("no description")]
        public void DamagedPackage_IsRefused(string damage)
        {
            var crypto = new FakeCrypto();
            string exchangeId;
            var zip = BuildReportPackage(crypto, out exchangeId);
            byte[] damaged;
            if (damage == "truncated")
                damaged = zip.Take(zip.Length / 2).ToArray();
            else
                damaged = Rezip(zip, damage == "missing entry" ? (Func<string, bool>)(n => n.EndsWith(".bin")) : n => n == "packageDescription.xml");

            // Assert.Throws requires exactly FsgsException, so a raw zip or XML exception escaping
            // Load would fail the test.
            Assert.Throws<FsgsException>(() => Read(damaged, crypto));
        }

        [Fact]
        public void IncomingMail_ForAnUnknownExchange_StaysInTheQueueAsAnError()
        {
            var crypto = new FakeCrypto();
            string exchangeId;
            var zip = BuildReportPackage(crypto, out exchangeId);

            var company = new Mock<LANBEREL.Infrastructure.DAL.Entities.ICompany>();
            var connection = new Mock<IConnection>();
            connection.Setup(c => c.Company).Returns(company.Object);
            var item = new Mock<IProcessingQueueItem>();
            // SetupAllProperties lets the service's writes to Status, Note and Connection be read
            // back in the assertions.
            item.SetupAllProperties();
            // The stream is created once here, and Moq returns that same instance every time
            // Content is read.
            item.Setup(i => i.Content).Returns(new MemoryStream(zip));
            item.Object.Connection = connection.Object;
            item.Object.ItemType = ProcessingItemType.Packet;
            item.Object.Status = ProcessingQueueItemStatus.Ready;

            var queue = new Mock<IProcessingQueueItemRepository>();
            // Reload hands back the same mocked item, so changes made by the service are visible
            // through item.Object.
            queue.Setup(q => q.Reload(item.Object, It.IsAny<IInclude<IProcessingQueueItem>[]>())).Returns(item.Object);
            var exchanges = new Mock<IDocumentExchangeRepository>();
            // No stored exchange matches the package's exchange ID, which is the unknown-exchange
            // case under test.
            exchanges.Setup(e => e.Query(It.IsAny<FsgsExchangeQueryParam>())).Returns(new IDocumentExchange[0]);
            var repositories = new Mock<IRepositorySet>();
            repositories.Setup(r => r.ProcessingItemRepository).Returns(queue.Object);
            repositories.Setup(r => r.ExchangeRepository).Returns(exchanges.Object);
            var includes = new Mock<IIncludesSets>();
            includes.Setup(i => i.ProcessingQueueItemIncludesSet).Returns(new Mock<IProcessingQueueItemIncludesSet>().Object);
            var dal = new Mock<IFsgsDalFacade>();
            dal.Setup(d => d.Repositories).Returns(repositories.Object);
            dal.Setup(d => d.Includes).Returns(includes.Object);
            var statistic = new Mock<IFsgsReportingStatisticRepository>();

            var service = new MessageHandleService(dal.Object, crypto, new Mock<IExchangeStatusService>().Object,
                new Mock<IMessageHandlersFactory>().Object, statistic.Object, new Mock<IMetaFormRepository>().Object,
                new Mock<IWindowsIdentifyService>().Object, new Mock<ILoggerFacade>().Object, new Mock<IUserHistoryService>().Object);

            // The second argument is passed as null.
            service.HandleProcessingItems(item.Object, null);

            // The item is marked as an error and saved but never deleted, so it stays in the
            // queue; its statistic moves from the NotProcessed counter to the Error counter.
            Assert.Equal(ProcessingQueueItemStatus.Error, item.Object.Status);
            queue.Verify(q => q.Save(item.Object));
            queue.Verify(q => q.Delete(It.IsAny<IProcessingQueueItem>()), Times.Never());
            statistic.Verify(s => s.DecrementCounter(connection.Object, CounterType.NotProcessed));
            statistic.Verify(s => s.IncrementCounter(connection.Object, CounterType.Error));
        }

        [Fact]
        public void IncomingProtocol_ForASentReport_JoinsItsExchange_AndLeavesTheQueue()
        {
            var crypto = new FakeCrypto();
            // The department answers with a protocol whose DocumentExchangeID is ex-1, the ID the
            // mocked repository query matches below.
            var facade = new PackageFacade(new PackageBuilderParams
            {
                ExchangeType = ExchangeType.Report, TransactionType = TransactionType.Protocol, DocumentExchangeID = "ex-1",
                SenderRole = ParticipantRole.FsgsDepartment, SenderIdentificator = Department, SenderCertThumbprint = "TOGS",
                RecipientRole = ParticipantRole.Respondent, RecipientIdentificator = Respondent,
                RecipientCertThumbprints = new List<string> { "CEO" }, SenderSystem = "srv", CryptoService = crypto
            });
            // No AddSign call follows, so the protocol document travels without a signature.
            facade.AddDocument(new MemoryStream(Encoding.UTF8.GetBytes("<protocol/>")), "protocol.xml", ContentType.Xml, DocumentType.ReportAcceptedNotification);
            // The stream is kept open so its bytes can be compared with what the service stores in
            // the transaction's ZipContent.
            var zip = new MemoryStream();
            facade.GetPackage().SaveZip(zip);

            var connection = new Mock<IConnection>();
            connection.Setup(c => c.Company).Returns(new Mock<LANBEREL.Infrastructure.DAL.Entities.ICompany>().Object);
            var item = new Mock<IProcessingQueueItem>();
            item.SetupAllProperties();
            item.Setup(i => i.Content).Returns(new MemoryStream(zip.ToArray()));
            item.Object.Connection = connection.Object;
            item.Object.ItemType = ProcessingItemType.Packet;
            var transaction = new Mock<ITransaction>();
            transaction.SetupAllProperties();
            // A single MemoryStream instance receives the zip the service writes, so it can be
            // read back at the end of the test.
            transaction.Setup(t => t.ZipContent).Returns(new MemoryStream());
            var received = new List<IDocument>();
            // Every document the service adds to the new transaction is captured here for the
            // assertions.
            transaction.Setup(t => t.AddDocument(It.IsAny<IDocument>())).Callback<IDocument>(received.Add);
            // With DefaultValue.Mock, members that have no setup return mocks instead of null, so
            // the service can follow chained properties without failing.
            var exchange = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock };
            exchange.Setup(e => e.Connection).Returns(connection.Object);
            exchange.Setup(e => e.AddTransaction(TransactionType.Protocol, TransactionDirection.In)).Returns(transaction.Object);
            var sent = new Mock<ITransaction> { DefaultValue = DefaultValue.Mock };
            // The exchange already holds a sent transaction, and the new incoming one comes after
            // it.
            exchange.Setup(e => e.Transactions).Returns(new[] { sent.Object, transaction.Object });
            // DefaultValue.Mock also makes the recursive setups on the repository chains below
            // possible.
            var dal = new Mock<IFsgsDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ProcessingItemRepository.Reload(item.Object, It.IsAny<IInclude<IProcessingQueueItem>[]>())).Returns(item.Object);
            // The query setup only matches the exchange ID ex-1 that the protocol package carries.
            dal.Setup(d => d.Repositories.ExchangeRepository.Query(It.Is<FsgsExchangeQueryParam>(q => q.ExchangeId == "ex-1"))).Returns(new[] { exchange.Object });
            // The lambda builds a fresh document on each Done call, so every stored document keeps
            // its own properties.
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew().ForConnection(connection.Object).Done()).Returns(() => Stored(null, DocumentType.Unknown, "").Object);
            var status = new Mock<IExchangeStatusService>();
            var handlers = new Mock<IMessageHandlersFactory>();
            var statistic = new Mock<IFsgsReportingStatisticRepository>();

            new MessageHandleService(dal.Object, crypto, status.Object, handlers.Object, statistic.Object, new Mock<IMetaFormRepository>().Object,
                new Mock<IWindowsIdentifyService>().Object, new Mock<ILoggerFacade>().Object, new Mock<IUserHistoryService>().Object)
                .HandleProcessingItems(item.Object, null);

            // A null Note means the service recorded no error on the queue item.
            Assert.Null(item.Object.Note);
            Assert.Equal(TransactionStatus.Commited, transaction.Object.Status);
            Assert.Equal(Department, transaction.Object.FromRegNumber);
            var protocol = Assert.Single(received, d => d.Type == DocumentType.ReportAcceptedNotification);
            Assert.Equal("<protocol/>", Encoding.UTF8.GetString(((MemoryStream)protocol.Content).ToArray()));
            // The transaction stores the received zip byte for byte.
            Assert.Equal(zip.ToArray(), ((MemoryStream)transaction.Object.ZipContent).ToArray());
            handlers.Verify(h => h.CreateHandler(transaction.Object, It.IsAny<Package>()));
            status.Verify(s => s.UpdateStatus(transaction.Object, exchange.Object, TransactionStatus.Commited));
            dal.Verify(d => d.Repositories.ExchangeRepository.Save(exchange.Object));
            // On success the queue item is deleted, unlike the unknown-exchange case, which only
            // saves it.
            dal.Verify(d => d.Repositories.ProcessingItemRepository.Delete(item.Object));
            statistic.Verify(s => s.UpdateOnTransactionChanged(exchange.Object, It.IsAny<bool>(), It.IsAny<DocumentExchangeStatus>(), It.IsAny<DocumentExchangeCategory>()));
        }

        [Fact]
        public void ReportExchange_PackedByThePackageService_CarriesTheSignedReportAndItsDescription()
        {
            // A stored report document whose file name and XML content are handed to
            // PackageService.
            var report = Stored("0601009_4_4_12345678_2024_3__202403251530.xml", DocumentType.Report,
                "<report code=\"0601009\" year=\"2024\" period=\"3\"/>");
            var exchange = Exchange(ExchangeType.Report, TransactionType.Report, report.Object);
            var status = new Mock<IExchangeStatusService>();
            var crypto = new FakeCrypto();

            var package = Pack(exchange, crypto, status.Object);

            var transaction = exchange.Object.Transactions.Single();
            Assert.Equal(exchange.Object.ExchangeID, package.ExchangeID);
            // Only the prefix and the two identifiers are fixed; the rest of the name varies
            // between runs.
            Assert.StartsWith("STAT_srv.12345678_045-001_", transaction.PackageName);
            Assert.Equal(Encoding.UTF8.GetBytes("<report code=\"0601009\" year=\"2024\" period=\"3\"/>"),
                package.GetFileByOriginalName(report.Object.FileName.ToLower()).Content);
            var description = package.FirstDocumentOfType<ReportDescriptionXml>(DocumentType.ReportDecription);
            Assert.Equal("0601009", description.Form.Identificator);
            Assert.Equal("квартал", description.PeriodType);
            // The report is signed with the thumbprint of the company's CEO certificate that the
            // Exchange helper configures.
            report.Verify(d => d.AddSignature(It.IsAny<Stream>(), exchange.Object.Connection.Company.CeoCertificate.Thumbprint));
            // Packing reports the Packed status for the exchange's only transaction.
            status.Verify(s => s.UpdateStatus(transaction, exchange.Object, TransactionStatus.Packed));
        }

        [Fact]
        public void LetterExchange_PackedByThePackageService_CarriesTheLettersSubject()
        {
            var exchange = Exchange(ExchangeType.RespondentLetter, TransactionType.Letter, Stored("letter.txt", DocumentType.Letter, "Добрый день").Object);
            // The exchange reports a subject attribute, which the package service copies into the
            // letter description.
            exchange.Setup(e => e.HasAttribute(AttributeType.LetterSubject)).Returns(true);
            exchange.Setup(e => e.GetAttributeValue(AttributeType.LetterSubject)).Returns("О сроках сдачи П-1");

            var package = Pack(exchange, new FakeCrypto(), new Mock<IExchangeStatusService>().Object);

            Assert.Equal("О сроках сдачи П-1", package.FirstDocumentOfType<LetterDescriptionXml>(DocumentType.LetterDescription).Subject);
        }

        [Fact]
        public void AccountantReport_IsXmlContent_AsItsImportSavesIt()
        {
            // An accountant report with an .xml file name resolves to XML content.
            Assert.Equal(ContentType.Xml, DocumentTypeClass.GetDocumentTypeContent(DocumentType.AccountantReport, "0710099.xml"));
        }

        /// <summary>An exchange of the respondent's connection with its first transaction holding the document.</summary>
        private static Mock<IDocumentExchange> Exchange(ExchangeType type, TransactionType transactionType, IDocument document)
        {
            var company = new Mock<LANBEREL.Infrastructure.DAL.Entities.ICompany>();
            // The CEO certificate here is the one whose thumbprint the packing test verifies on
            // AddSignature.
            company.Setup(c => c.CeoCertificate).Returns(TestCertificates.Rsa("CEO"));
            var connection = new Mock<IConnection>();
            connection.Setup(c => c.Company).Returns(company.Object);
            connection.Setup(c => c.Department.RegNumber).Returns(Department);
            connection.Setup(c => c.Okpo).Returns("12345678");
            // The connection's crypt mode is set to ToTransporter for packing.
            connection.Setup(c => c.CryptMode).Returns(LANBEREL.Repository.Enums.CryptMode.ToTransporter);
            var transaction = new Mock<ITransaction>();
            // SetupAllProperties comes before the specific setups, so Type, Documents and
            // ZipContent keep the values given below.
            transaction.SetupAllProperties();
            transaction.Setup(t => t.Type).Returns(transactionType);
            transaction.Setup(t => t.Documents).Returns(new[] { document });
            // PackExchange writes the packed zip into this stream, and Pack reads it from there
            // afterwards.
            transaction.Setup(t => t.ZipContent).Returns(new MemoryStream());
            var exchange = new Mock<IDocumentExchange>();
            // Property tracking keeps any values written during packing, so they can be compared
            // after it.
            exchange.SetupAllProperties();
            exchange.Setup(e => e.Type).Returns(type);
            exchange.Setup(e => e.Connection).Returns(connection.Object);
            exchange.Setup(e => e.Transactions).Returns(new[] { transaction.Object });
            return exchange;
        }

        /// <summary>Packs the exchange through the module's package service and reads the package back.</summary>
        private static Package Pack(Mock<IDocumentExchange> exchange, FakeCrypto crypto, IExchangeStatusService status)
        {
            var builder = new Mock<IDocumentBuilder>();
            // Each document the service creates for the connection is a new empty stored document.
            builder.Setup(b => b.ForConnection(exchange.Object.Connection).Done()).Returns(() => Stored(null, DocumentType.Unknown, "").Object);
            var dal = new Mock<IFsgsDalFacade>();
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
            var settings = new Mock<IFsgsSettingsService>();
            // The two settings keys that PackageService reads during packing are answered here.
            settings.Setup(s => s.GetSetting<string>("fsgs:FsgsServerName")).Returns("srv");
            settings.Setup(s => s.GetSetting<string>("inf:SosServerThumbprint")).Returns("SOS");

            new PackageService(new ExchangeConfiguration(), settings.Object, crypto, status, dal.Object).PackExchange(exchange.Object);

            // The zip is read back with the same crypto, so the assertions run against the
            // decrypted and parsed package.
            return Read(((MemoryStream)exchange.Object.Transactions.Single().ZipContent).ToArray(), crypto);
        }

        /// <summary>A document of the store, with its content and signatures.</summary>
        private static Mock<IDocument> Stored(string fileName, DocumentType type, string content)
        {
            var document = new Mock<IDocument>();
            document.SetupAllProperties();
            // The file name may be null, as it is for documents created through the builder.
            document.Object.FileName = fileName;
            document.Object.Type = type;
            document.Object.ContentType = ContentType.Xml;
            var stream = new MemoryStream();
            stream.Write(Encoding.UTF8.GetBytes(content), 0, Encoding.UTF8.GetByteCount(content));
            // Rewinding lets the first reader start at the beginning. The same stream is returned
            // on every read, so a second reader starts wherever the first one stopped.
            stream.Position = 0;
            document.Setup(d => d.Content).Returns(stream);
            document.Setup(d => d.Attachments).Returns(new IDocument[0]);
            // Each AddSignature call returns a new signature with its own empty content stream, so
            // calls share no state.
            document.Setup(d => d.AddSignature(It.IsAny<Stream>(), It.IsAny<string>())).Returns(() =>
            {
                var signature = new Mock<ISignature>();
                signature.SetupAllProperties();
                signature.Setup(g => g.Content).Returns(new MemoryStream());
                return signature.Object;
            });
            return document;
        }

        /// <summary>
        /// Copies a zip into a new one and leaves out only the first entry whose name matches
        /// dropFirst; later matching entries are kept.
        /// </summary>
        private static byte[] Rezip(byte[] zip, Func<string, bool> dropFirst)
        {
            var dropped = false;
            using (var output = new MemoryStream())
            {
                using (var input = new ZipInputStream(new MemoryStream(zip)))
                using (var writer = new ZipOutputStream(output))
                {
                    ZipEntry entry;
                    while ((entry = input.GetNextEntry()) != null)
                    {
                        var content = new MemoryStream();
                        input.CopyTo(content);
                        if (!dropped && dropFirst(entry.Name))
                        {
                            dropped = true;
                            continue;
                        }
                        // The new entry is created from the name alone, so the other metadata of
                        // the original entry is not copied.
                        writer.PutNextEntry(new ZipEntry(entry.Name));
                        writer.Write(content.ToArray(), 0, (int)content.Length);
                    }
                }
                // This guards against a filter that matches nothing, which would let the damage
                // test run against an intact package.
                Assert.True(dropped);
                // Disposing the ZipOutputStream writes the end of the archive, and
                // MemoryStream.ToArray still works after the stream is closed.
                return output.ToArray();
            }
        }

        /// <summary>
        /// Test double for the GOST crypto device: "encrypts" by reversing the bytes behind a marker
        /// and "signs" with a SHA-256 digest.
        /// </summary>
        private class FakeCrypto : CryptoService
        {
            /// <summary>
            /// Every encrypted buffer starts with these three bytes, and DecryptWithPriority
            /// rejects any input without them.
            /// </summary>
            private static readonly byte[] Marker = Encoding.ASCII.GetBytes("ENC");

            /// <summary>
            /// The base class gets a Locator whose certificate lookups never touch a real store.
            /// </summary>
            public FakeCrypto() : base(new Locator()) { }

            public static byte[] Sign(byte[] data)
            {
                using (var sha = SHA256.Create())
                    return sha.ComputeHash(data);
            }

            /// <summary>
            /// The thumbprints and algorithm are ignored. For example, plain bytes "abc" become
            /// "ENC" followed by "cba".
            /// </summary>
            public override void Encrypt(Stream sourceStream, Stream cryptedStream, string[] certThumbprints, AlgorithmIdentifier encodeAlgorithm)
            {
                var data = new MemoryStream();
                sourceStream.CopyTo(data);
                var bytes = Marker.Concat(data.ToArray().Reverse()).ToArray();
                cryptedStream.Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// DecryptWithPriority reverses Encrypt by stripping the marker and reversing the rest
            /// back, and ignores priorityCerts. Input without the marker, such as an unencrypted
            /// entry, raises CryptographicException.
            /// </summary>
            public override void DecryptWithPriority(Stream sourceStream, Stream decryptedStream, IEnumerable<X509Certificate2> priorityCerts)
            {
                var data = new MemoryStream();
                sourceStream.CopyTo(data);
                var bytes = data.ToArray();
                if (!bytes.Take(Marker.Length).SequenceEqual(Marker))
                    throw new CryptographicException("not encrypted");
                var plain = bytes.Skip(Marker.Length).Reverse().ToArray();
                decryptedStream.Write(plain, 0, plain.Length);
            }

            /// <summary>
            /// The signer thumbprint and digest OID are ignored, so the same data always yields the
            /// same SHA-256 signature, which Sign can recompute in assertions.
            /// </summary>
            public override byte[] GetSign(Stream data, string signerThumbprint, Oid digestAlgorithmOid)
            {
                var content = new MemoryStream();
                data.CopyTo(content);
                return Sign(content.ToArray());
            }

            /// <summary>
            /// The remaining overrides throw NotSupportedException, so any test whose code path
            /// reaches them fails.
            /// </summary>
            public override void Decrypt(Stream sourceStream, Stream decryptedStream, string decryptThumbprint) { throw new NotSupportedException(); }
            public override void Decrypt(Stream sourceStream, Stream decryptedStream) { throw new NotSupportedException(); }
            public override byte[] AddSign(Stream data, byte[] signedCms, string signerThumbprint, Oid digestAlgorithmOid) { throw new NotSupportedException(); }
            public override void VerifySign(Stream data, Stream signature, ref X509Certificate2 signatureCert) { throw new NotSupportedException(); }
            public override byte[] ComputeHash(byte[] content, Oid digestAlgorithmOid) { throw new NotSupportedException(); }
            public override byte[] GetSignByHash(byte[] originalDataHash, string certThumbprint, Oid digestAlgorithmOid, Oid signatureAlgorithmOid) { throw new NotSupportedException(); }
            public override X509Certificate2[] GetCertsFromSign(Stream sign) { throw new NotSupportedException(); }
        }

        private class Locator : CertificateLocator
        {
            /// <summary>
            /// Any thumbprint resolves to an empty certificate object, while the other lookups
            /// return null and storing a certificate throws.
            /// </summary>
            public override X509Certificate2 FindMyCert(string thumbprint) { return new X509Certificate2(); }
            public override X509Certificate2 FindAddressBookCert(string thumbprint) { return null; }
            public override X509Certificate2 FindAddressBookCert(X509IssuerSerial issuerSerial) { return null; }
            public override X509Certificate2 FindMyCert(X509IssuerSerial issuerSerial, bool throwIfMoreThanOne = true) { return null; }
            public override void PutCertificateIntoStore(X509Certificate2 cert, string storeName, StoreLocation storeLocation) { throw new NotSupportedException(); }
        }
    }
}
