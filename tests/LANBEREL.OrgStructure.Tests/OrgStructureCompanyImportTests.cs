/*
 * Tests OrgStructureContentStoreMigration.ImportFrom over two mocked repository sets and one
 * mocked scope. Divisions, posts and workers are queried from the set returned first and saved
 * into the set returned second. The steps list records each save and commit, so the test can check
 * their order.
 */
using System.Collections.Generic;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.OrgStructure.Tests
{
    /// <summary>
    /// The org structure's part of the admin program's import from another database, over repository
    /// sets that stand in for the stores (SQL Server is a host we lack): the first set read is the
    /// other database's, the next the current one's.
    /// </summary>
    public class OrgStructureCompanyImportTests
    {
        [Fact]
        public void Import_CommitsDivisionsAndPosts_BeforeSavingTheWorkersThatTheMapperJoinsToThem()
        {
            var steps = new List<string>();
            // DefaultValue.Mock gives each repository property a mock, which the setups below
            // reach with Mock.Get.
            var from = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;
            var to = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock }.Object;
            var division = Mock.Of<IDivision>();
            var post = Mock.Of<IPost>();
            var worker = Mock.Of<IWorker>();
            Mock.Get(from.DivisionRepository).Setup(r => r.Query(It.IsAny<DivisionQueryParam>())).Returns(new[] { division });
            Mock.Get(from.PostRepository).Setup(r => r.Query(It.IsAny<PostQueryParam>())).Returns(new[] { post });
            Mock.Get(from.WorkerRepository).Setup(r => r.Query(It.IsAny<WorkerQueryParam>())).Returns(new[] { worker });
            Mock.Get(to.DivisionRepository).Setup(r => r.Save(division)).Callback(() => steps.Add("division"));
            Mock.Get(to.PostRepository).Setup(r => r.Save(post)).Callback(() => steps.Add("post"));
            Mock.Get(to.WorkerRepository).Setup(r => r.Save(worker)).Callback(() => steps.Add("worker"));
            var facade = new Mock<IOrgStructureDalFacade>();
            // The first read of Repositories gives the source set and the second gives the target,
            // so the migration must read it in that order.
            facade.SetupSequence(f => f.Repositories).Returns(from).Returns(to);
            var scope = new Mock<IUnitOfWorkScope>();
            // GetScope returns this same scope every time, so every commit adds one step.
            scope.Setup(s => s.Commit()).Callback(() => steps.Add("commit"));
            var uow = new Mock<IOrgStructureUoWService>();
            uow.Setup(u => u.GetScope()).Returns(scope.Object);

            new OrgStructureContentStoreMigration(uow.Object, facade.Object).ImportFrom("Data Source=nowhere", false, null, new Mock<IProgressReport>().Object);

            // Divisions and posts are committed before the worker is saved, and the worker gets a
            // commit of its own.
            Assert.Equal(new[] { "division", "post", "commit", "worker", "commit" }, steps);
        }
    }
}
