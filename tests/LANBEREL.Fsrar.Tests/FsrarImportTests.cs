/*
 * Checks the order of reads and writes when the content store migration imports rows from another
 * database. Each lazily read member of the source connection and document appends a name to one
 * events list when it is read. Each write scope, save and commit does the same when it happens.
 * The expected sequence reads licences, activity areas, content and signature before the single
 * write scope opens. It then saves and commits the connection before saving and committing the
 * document, and the progress report must announce one item moved for each kind.
 */
using System.Collections.Generic;
using System.IO;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.DAL.Repositories;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    /// <summary>
    /// The import of the alcohol register's rows from another database over mocked repository sets:
    /// the other database's context names no server, and nothing queries it.
    /// </summary>
    public class FsrarImportTests
    {
        [Fact]
        public void Import_ReadsWhatTheSaveReads_WhileTheOtherDatabaseIsOpen_AndWritesConnectionsBeforeDocuments()
        {
            var events = new List<string>();
            var connection = new Mock<IConnection>();
            // Returns takes a lambda so the event is added on every read, not once at setup.
            connection.Setup(c => c.Licenses).Returns(() => { events.Add("licences"); return new ILicense[0]; });
            connection.Setup(c => c.ActivityAreas).Returns(() => { events.Add("areas"); return new IActivityArea[0]; });
            var signature = new Mock<ISignature>();
            signature.Setup(s => s.Content).Returns(() => { events.Add("signature"); return new MemoryStream(); });
            var document = new Mock<IDocument>();
            document.Setup(d => d.Content).Returns(() => { events.Add("content"); return new MemoryStream(); });
            document.Setup(d => d.Signatures).Returns(new[] { signature.Object });
            // DefaultValue.Mock makes the repository properties return mocks, which Mock.Get can
            // then configure.
            var source = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            Mock.Get(source.Object.ConnectionRepository).Setup(r => r.Query(It.IsAny<FsrarConnectionQueryParam>())).Returns(new[] { connection.Object });
            Mock.Get(source.Object.DocumentRepository).Setup(r => r.Query(It.IsAny<FsrarDocumentQueryParam>())).Returns(new[] { document.Object });
            var target = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            Mock.Get(target.Object.ConnectionRepository).Setup(r => r.Save(connection.Object)).Callback(() => events.Add("save connection"));
            Mock.Get(target.Object.DocumentRepository).Setup(r => r.Save(document.Object)).Callback(() => events.Add("save document"));
            var facade = new Mock<IFsrarDalFacade>();
            // This matches only the exact arguments passed to ImportFrom; any other arguments
            // would give null.
            facade.Setup(f => f.GetRepositories(true, "folder")).Returns(source.Object);
            facade.Setup(f => f.Repositories).Returns(target.Object);
            var scope = new Mock<IUnitOfWorkScope>();
            scope.Setup(s => s.Commit()).Callback(() => events.Add("commit"));
            var uow = new Mock<IFsrarUoWService>();
            // Each scope appends write, and the expected list holds only one, so both saves must
            // share one scope that is committed twice.
            uow.Setup(u => u.GetScope()).Returns(() => { events.Add("write"); return scope.Object; });
            var progress = new Mock<IProgressReport>();

            new FsrarContentStoreMigration(uow.Object, facade.Object)
                .ImportFrom("Data Source=nowhere", true, "folder", progress.Object);

            Assert.Equal(new[] { "licences", "areas", "content", "signature", "write", "save connection", "commit", "save document", "commit" }, events);
            progress.Verify(p => p.ReportProgress("Подключения: перенесено 1"));
            progress.Verify(p => p.ReportProgress("Документы: перенесено 1"));
        }
    }
}
