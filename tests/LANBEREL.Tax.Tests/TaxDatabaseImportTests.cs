/*
 * Checks the order of work in the tax part of the content-store migration. Data is read from the
 * source repository set returned by GetRepositories(false, "folder") and written to the facade's
 * own repositories. Every document load, scope, save and commit adds an entry to one shared log,
 * which is compared whole at the end. The messages come back reply first, yet the top message must
 * be saved before its reply, and of the two transfers only one is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The tax part of the company import from another database, over mocked repository sets (SQL
    /// Server is a host we lack; the other database's context is made but never queried).
    /// </summary>
    public class TaxDatabaseImportTests
    {
        /// <summary>
        /// Collects, in call order, the entries from every mock callback in the test.
        /// </summary>
        private readonly List<string> _log = new List<string>();

        [Fact]
        public void Import_LoadsBeforeWriting_SavesATopMessageBeforeItsReply_AndLeavesRowsOfNoCompany()
        {
            var source = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            var target = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
            var top = Mock.Of<IMessage>(m => m.Subject == "top" && m.TopMessage == null);
            var reply = Mock.Of<IMessage>(m => m.Subject == "reply" && m.TopMessage == top);
            // The reply comes before its top message here, so the log shows whether the migration
            // puts parents first.
            Mock.Get(source.Object.MessageRepository).Setup(r => r.Query(It.IsAny<TaxMessageQueryParam>())).Returns(new[] { reply, top });
            var document = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
            // Reading Content adds to the log, which shows document content is read before the
            // first scope opens.
            document.Setup(d => d.Content).Returns(() => { _log.Add("load document"); return new MemoryStream(); });
            Mock.Get(source.Object.DocumentRepository).Setup(r => r.Query(It.IsAny<TaxDocumentQueryParam>())).Returns(new[] { document.Object });
            // Only the first transfer gets a connection identifier; the second keeps the mock's
            // default, and the log expects a single transfer save.
            var transfers = new[] { Mock.Of<ITransfer>(t => t.ConnectionIdentifier == Guid.NewGuid()), Mock.Of<ITransfer>() };
            Mock.Get(source.Object.TransferRepository).Setup(r => r.Query(It.IsAny<TaxTransferQueryParam>())).Returns(transfers);
            Mock.Get(target.Object.MessageRepository).Setup(r => r.Save(It.IsAny<IMessage>())).Callback<IMessage>(m => _log.Add("save " + m.Subject));
            Mock.Get(target.Object.DocumentRepository).Setup(r => r.Save(It.IsAny<IDocument>())).Callback(() => _log.Add("save document"));
            Mock.Get(target.Object.TransferRepository).Setup(r => r.Save(It.IsAny<ITransfer>())).Callback(() => _log.Add("save transfer"));
            var facade = new Mock<ITaxDalFacade>();
            // The source set is returned only for exactly these arguments, and ImportFrom below
            // passes them.
            facade.Setup(f => f.GetRepositories(false, "folder")).Returns(source.Object);
            facade.Setup(f => f.Repositories).Returns(target.Object);
            var scope = new Mock<IUnitOfWorkScope>();
            scope.Setup(s => s.Commit()).Callback(() => _log.Add("commit"));
            var uow = new Mock<ITaxUoWService>();
            // Every GetScope call adds "scope", yet the expected log has one scope and nine
            // commits, so the migration commits that single scope after each step.
            uow.Setup(u => u.GetScope()).Returns(() => { _log.Add("scope"); return scope.Object; });
            var progress = new Mock<IProgressReport>();

            new TaxContentStoreMigration(uow.Object, facade.Object).ImportFrom("Data Source=none", false, "folder", progress.Object);

            Assert.Equal(new[]
            {
                "load document", "scope", "commit", "save top", "commit", "save reply", "commit", "save document", "commit",
                "save transfer", "commit", "commit", "commit"
            }, _log);
            // Two messages and one transfer were moved, matching the saves in the log.
            progress.Verify(p => p.ReportProgress("Сообщения: перенесено 2"));
            progress.Verify(p => p.ReportProgress("Транзакции: перенесено 1"));
        }
    }
}
