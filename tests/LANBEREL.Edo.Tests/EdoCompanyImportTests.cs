/*
 * Runs EdoContentStoreMigration.ImportFrom between two mocked repository sets and records the
 * order of work. Each save in the current set adds the row's name to _saved, and each commit adds
 * "commit". Each lazy read of content goes to _readInSource while a unit of work is open and to
 * _readAfter otherwise. The test thus checks that rows are saved one by one, parents before the
 * rows that refer to them, and that all lazy content is read before the import ends.
 */
using System.Collections.Generic;
using System.IO;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Edo.Tests
{
    /// <summary>
    /// The import of the EDO rows of another database of the program. The stores stay behind the
    /// DAL's interfaces (SQL Server is a host we lack): the other database's repository set serves
    /// the rows, the current one records what it saves.
    /// </summary>
    public class EdoCompanyImportTests
    {
        /// <summary>
        /// Names of saved rows and "commit" markers, in the order they happen.
        /// </summary>
        private readonly List<string> _saved = new List<string>();
        private readonly List<string> _readInSource = new List<string>();
        private readonly List<string> _readAfter = new List<string>();
        /// <summary>
        /// Maps each row object to its name; Serve's save callback looks rows up here, so saving a
        /// row not built by Row would throw.
        /// </summary>
        private readonly Dictionary<object, string> _names = new Dictionary<object, string>();
        private readonly IRepositorySet _from = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;
        private readonly IRepositorySet _to = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;

        [Fact]
        public void Import_LoadsTheContentsInTheOtherDatabase_AndCommitsWhatIsReferredToBeforeWhatRefersToIt()
        {
            var facade = new Mock<IEdoDalFacade>();
            // Only this argument pair returns the other database's set, and the import is called
            // with the same flag and name.
            facade.Setup(f => f.GetRepositories(true, "store")).Returns(_from);
            facade.Setup(f => f.Repositories).Returns(_to);
            var scope = new Mock<IUnitOfWorkScope>();
            scope.Setup(s => s.Commit()).Callback(() => _saved.Add("commit"));
            var uow = new Mock<IEdoUoWService>();
            uow.Setup(u => u.GetScope()).Returns(scope.Object);
            var party = Row<IContractingParty>("контрагент");
            Mock.Get(party).Setup(p => p.Licenses).Returns(() => Read("лицензии", new IContractorLicense[0]));
            // The top message refers to no other message, while the reply built below refers to
            // it.
            var top = Message("сообщение", null);
            var document = Member<IDocument>("документ");
            var attachment = Member<IAttachment>("вложение");
            Mock.Get(document).Setup(d => d.Attachments).Returns(new[] { attachment });
            Serve(_from.ContractorsGroupRepository, _to.ContractorsGroupRepository, Row<IContractorGroup>("группа"));
            Serve(_from.ConnectionRepository, _to.ConnectionRepository, Row<IConnection>("соединение"));
            Serve(_from.ContractingPartyRepository, _to.ContractingPartyRepository, party);
            // The reply is served before the message it refers to, yet _saved expects the message
            // first.
            Serve(_from.MessageRepository, _to.MessageRepository, Message("ответ", top), top);
            Serve(_from.DocumentRepository, _to.DocumentRepository, document);
            Serve(_from.DocumentExchangeRepository, _to.DocumentExchangeRepository, Row<IDocumentExchange>("документооборот"));

            new EdoContentStoreMigration(uow.Object, facade.Object).ImportFrom("Data Source=none", true, "store", new Mock<IProgressReport>().Object);

            // Each row is committed on its own, and groups, connections and counterparties come
            // before messages, documents and exchanges.
            Assert.Equal(new[]
            {
                "группа", "commit", "соединение", "commit", "контрагент", "commit", "сообщение", "commit", "ответ", "commit",
                "документ", "commit", "документооборот", "commit"
            }, _saved);
            // The reply's content is read before the top message's, in the order the query served
            // them, even though the top message is saved first.
            Assert.Equal(new[]
            {
                "лицензии", "ответ MIME", "ответ архив", "сообщение MIME", "сообщение архив", "документ", "документ подпись", "вложение", "вложение подпись"
            }, _readInSource);
            // No lazy member was touched outside an open unit of work.
            Assert.Empty(_readAfter);
        }

        private T Row<T>(string name) where T : class
        {
            var row = new Mock<T> { DefaultValue = DefaultValue.Mock }.Object;
            _names[row] = name;
            return row;
        }

        private IMessage Message(string name, IMessage top)
        {
            var message = Mock.Get(Row<IMessage>(name));
            message.Setup(m => m.TopMessage).Returns(top);
            // Content sits behind a getter, so a read is recorded only when the import touches it.
            message.Setup(m => m.MimeContent).Returns(() => Read(name + " MIME", new MemoryStream()));
            message.Setup(m => m.ZipContent).Returns(() => Read(name + " архив", new MemoryStream()));
            return message.Object;
        }

        private T Member<T>(string name) where T : class, IEdoExchangeMember
        {
            var member = Mock.Get(Row<T>(name));
            var signature = new Mock<ISignature>();
            signature.Setup(s => s.Content).Returns(() => Read(name + " подпись", new MemoryStream()));
            member.Setup(m => m.Content).Returns(() => Read(name, new MemoryStream()));
            member.Setup(m => m.DocumentSignatures).Returns(new[] { signature.Object });
            return member.Object;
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
        /// Any query on the source repository returns rows, and every save on the target records
        /// its row's name.
        /// </summary>
        private void Serve<T, TBuilder, TQuery>(IQueryObjectRepository<T, TBuilder, TQuery> from, IQueryObjectRepository<T, TBuilder, TQuery> to, params T[] rows)
            where T : class
        {
            Mock.Get(from).Setup(r => r.Query(It.IsAny<TQuery>())).Returns(rows);
            Mock.Get(to).Setup(r => r.Save(It.IsAny<T>())).Callback<T>(row => _saved.Add(_names[row]));
        }
    }
}
