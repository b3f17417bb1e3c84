/*
 * Tests the import of social fund data from another database, and the file store of signatures.
 * The import test serves one mocked row per repository from the other database's set. It records,
 * in order, every save into the current set and every commit of the unit-of-work scope, and it
 * files each lazy content read by whether a unit of work is open at that moment. The file store
 * test builds internal data-context rows by reflection, maps two signatures into a temporary
 * directory and maps them back. xUnit creates a new instance per test, so the recording fields
 * start empty each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// The import of the social fund rows of another database of the program. The stores stay
    /// behind the DAL's interfaces (SQL Server is a host we lack): the other database's repository
    /// set serves the rows, the current one records what it saves.
    /// </summary>
    public class PribevioCompanyImportTests
    {
        /// <summary>
        /// Names of saved rows, plus the word commit, in the order the import saves and commits.
        /// </summary>
        private readonly List<string> _saved = new List<string>();
        private readonly List<string> _readInSource = new List<string>();
        /// <summary>
        /// Lazy reads made while no unit of work is current; the import test expects none.
        /// </summary>
        private readonly List<string> _readAfter = new List<string>();
        /// <summary>
        /// Names keyed by mock object, so Serve can record which row was saved.
        /// </summary>
        private readonly Dictionary<object, string> _names = new Dictionary<object, string>();
        /// <summary>
        /// With DefaultValue.Mock each repository property returns the same mock on every access,
        /// so the setups Serve makes are the ones the import meets.
        /// </summary>
        private readonly IRepositorySet _from = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;
        private readonly IRepositorySet _to = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;

        [Fact]
        public void Import_LoadsWhatTheSavesRead_InTheOtherDatabase_AndCommitsTheConnectionsAndExchangesBeforeWhatRefersToThem()
        {
            // Only GetRepositories called with false and null yields the other database's set;
            // Repositories is the current set the import saves into.
            var facade = new Mock<IPribevioDalFacade>();
            facade.Setup(f => f.GetRepositories(false, null)).Returns(_from);
            facade.Setup(f => f.Repositories).Returns(_to);
            var scope = new Mock<IUnitOfWorkScope>();
            // Commits go into the same list as saves, so the expected sequence shows which saves
            // each commit closes.
            scope.Setup(s => s.Commit()).Callback(() => _saved.Add("commit"));
            var uow = new Mock<IPribevioUoWService>();
            uow.Setup(u => u.GetScope()).Returns(scope.Object);
            // The transaction has no repository of its own; the import reaches it only through the
            // exchange's Transactions.
            var transaction = Mock.Get(Row<ITransaction>("транзакция"));
            // A lambda makes each access record its read at the moment it happens, not at setup.
            transaction.Setup(t => t.MimeContent).Returns(() => Read("MIME", new MemoryStream()));
            transaction.Setup(t => t.PackageContent).Returns(() => Read("пакет", new MemoryStream()));
            transaction.Setup(t => t.Documents).Returns(new List<IDocument> { Document("документ транзакции") });
            var exchange = Row<IDocumentExchange>("документооборот");
            Mock.Get(exchange).Setup(e => e.Transactions).Returns(new[] { transaction.Object });
            Serve(_from.ConnectionRepository, _to.ConnectionRepository, Row<IConnection>("соединение"));
            Serve(_from.ExchangeRepository, _to.ExchangeRepository, exchange);
            Serve(_from.DocumentRepository, _to.DocumentRepository, Document("черновик"));
            Serve(_from.DisabiltySheetRepository, _to.DisabiltySheetRepository, Content<IDisabiltySheet>("лист"));
            Serve(_from.DisabledReportingRepository, _to.DisabledReportingRepository, Row<IDisabledReporting>("отчетность"));
            Serve(_from.ProcessingItemRepository, _to.ProcessingItemRepository, Content<IProcessingQueueItem>("очередь"));

            new PribevioContentStoreMigration(uow.Object, facade.Object).ImportFrom("Data Source=none", false, null, new Mock<IProgressReport>().Object);

            // The connection is committed alone first, then the exchange, draft, sheet and
            // reporting rows, and last the queue item, each group under its own commit.
            Assert.Equal(new[] { "соединение", "commit", "документооборот", "черновик", "лист", "отчетность", "commit", "очередь", "commit" }, _saved);
            // Every lazy member is read while a unit of work is open, in this order, including
            // each document's connection id, signature, attachment and worker list.
            Assert.Equal(new[]
            {
                "MIME", "пакет", "документ транзакции", "документ транзакции соединение", "документ транзакции подпись", "документ транзакции вложение",
                "документ транзакции работники", "черновик", "черновик соединение", "черновик подпись", "черновик вложение", "черновик работники", "лист", "очередь"
            }, _readInSource);
            Assert.Empty(_readAfter);
        }

        /// <summary>
        /// Two signatures of one document saved into the file store each read back their own
        /// content.
        /// </summary>
        [Fact]
        public void EachSignatureOfADocumentInTheFileStoreKeepsItsOwnContent()
        {
            // A fresh directory under the temp path, ending in a separator, serves as the store
            // root; the finally block deletes it with all its contents.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            try
            {
                var dal = typeof(FilePathBuilder).Assembly;
                // Creates an internal data-context type by name through its non-public
                // constructor, then sets properties from alternating name and value pairs; for
                // example, { "Identifier", "company" } sets Identifier to "company".
                Func<string, object[], object> row = (name, values) =>
                {
                    var type = dal.GetType("LANBEREL.Pribevio.DAL.Implementation.Content.DataContext." + name, true);
                    var o = Activator.CreateInstance(type, true);
                    for (int i = 0; i < values.Length; i += 2)
                        type.GetProperty((string)values[i]).SetValue(o, values[i + 1]);
                    return o;
                };
                var company = row("Company", new object[] { "Identifier", "company" });
                var store = row("Store", new object[] { "Connection", row("Connection", new object[] { "Company", company }) });
                // Both signatures hang off this one document and store, and the test shows that
                // their stored contents don't replace each other.
                var document = row("Document", new object[] { "Identifier", Guid.NewGuid().ToString(), "CreationDate", new DateTime(2015, 3, 1), "Store", store });
                var mapperType = dal.GetType("LANBEREL.Pribevio.DAL.Implementation.Mappers.FilestoreSignatureMapper", true);
                var mapper = Activator.CreateInstance(mapperType, new FilePathBuilder(root), null);
                var rows = new List<object>();
                foreach (var text in new[] { "first", "second" })
                {
                    var signature = new SignatureEntity { Identifier = Guid.NewGuid() };
                    // The texts are ASCII, so their UTF-8 byte count equals text.Length.
                    signature.Content.Write(System.Text.Encoding.UTF8.GetBytes(text), 0, text.Length);
                    var stored = row("Signature", new object[] { "Document", document, "Store", store });
                    mapperType.GetMethod("MapBusinesToStorage").Invoke(mapper, new[] { signature, stored });
                    rows.Add(stored);
                }

                var read = rows.ConvertAll(stored =>
                {
                    var signature = new SignatureEntity();
                    // The parameter types select the overload that takes the row type and
                    // ISignature.
                    mapperType.GetMethod("MapStorageToBusines", new[] { stored.GetType(), typeof(ISignature) }).Invoke(mapper, new[] { stored, signature });
                    // StreamReader decodes UTF-8 by default, matching how the text was written.
                    return new StreamReader(signature.Content).ReadToEnd();
                });

                Assert.Equal(new[] { "first", "second" }, read);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        private T Row<T>(string name) where T : class
        {
            var row = new Mock<T> { DefaultValue = DefaultValue.Mock }.Object;
            _names[row] = name;
            return row;
        }

        /// <summary>
        /// Content is read through Read, so each access records the row's name as a read.
        /// </summary>
        private T Content<T>(string name) where T : class, IContentEntity
        {
            var row = Row<T>(name);
            Mock.Get(row).Setup(r => r.Content).Returns(() => Read(name, new MemoryStream()));
            return row;
        }

        /// <summary>
        /// Adds a signature, an attachment, a connection id and a worker list to the document, each
        /// recorded under the document's name plus a suffix, as in the expected read "черновик
        /// подпись".
        /// </summary>
        private IDocument Document(string name)
        {
            var document = Mock.Get(Content<IDocument>(name));
            var signature = new Mock<ISignature>();
            signature.Setup(s => s.Content).Returns(() => Read(name + " подпись", new MemoryStream()));
            var attachment = new Mock<IAttachment>();
            attachment.Setup(a => a.Content).Returns(() => Read(name + " вложение", new MemoryStream()));
            document.Setup(d => d.RelatedConnectionIdentifier).Returns(() => Read(name + " соединение", Guid.NewGuid()));
            document.Setup(d => d.Signatures).Returns(new[] { signature.Object });
            document.Setup(d => d.Attachments).Returns(new[] { attachment.Object });
            document.Setup(d => d.EmploeeDocuments).Returns(() => Read(name + " работники", new IEmploeeDocument[0]));
            return document.Object;
        }

        /// <summary>
        /// A lazy member as the mappers leave it: it reads the database whose unit of work is open.
        /// </summary>
        private TValue Read<TValue>(string what, TValue value)
        {
            (UnitOfWork.UnitOfWork.Current != null ? _readInSource : _readAfter).Add(what);
            return value;
        }

        /// <summary>
        /// The source repository answers any query with the given rows, and the target records each
        /// saved row's name; saving an object that was never registered throws KeyNotFoundException
        /// from the dictionary.
        /// </summary>
        private void Serve<T, TBuilder, TQuery>(IQueryObjectRepository<T, TBuilder, TQuery> from, IQueryObjectRepository<T, TBuilder, TQuery> to, params T[] rows)
            where T : class
        {
            Mock.Get(from).Setup(r => r.Query(It.IsAny<TQuery>())).Returns(rows);
            Mock.Get(to).Setup(r => r.Save(It.IsAny<T>())).Callback<T>(row => _saved.Add(_names[row]));
        }
    }
}
