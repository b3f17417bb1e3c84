using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implementation;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Repository.ProgressReport;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	/// <summary>
	/// The fund's part of the admin program's import from another database of the program, over
	/// repository sets that stand in for the stores (SQL Server is a host we lack): the set built for
	/// the other database reads it, the current set writes this one.
	/// </summary>
	public class PfrImportTests
	{
		[Fact]
		public void Import_AddsARoutesSyncTask_OnlyOfATypeTheRouteLacksHere()
		{
			var route = Guid.NewGuid();
			var source = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
			Mock.Get(source.Object.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>()))
				.Returns(new[] { Mock.Of<IConnection>(c => c.Identifier == route) });
			Mock.Get(source.Object.SyncTaskRepository).Setup(r => r.GetTasks(route)).Returns(
				new[] { SyncTaskType.UpdateConnection, SyncTaskType.UpdateConnection, SyncTaskType.UpdateExchangesOnServer }
					.Select(t => Mock.Of<ISyncTask>(s => s.ConnectionIdentifier == route && s.Type == t)).ToList());
			var target = new Mock<IRepositorySet> { DefaultValue = DefaultValue.Mock };
			var targetTasks = Mock.Get(target.Object.SyncTaskRepository);
			targetTasks.Setup(r => r.GetTasks(route))
				.Returns(new[] { Mock.Of<ISyncTask>(s => s.ConnectionIdentifier == route && s.Type == SyncTaskType.UpdateExchangesOnServer) });
			var facade = new Mock<IPfrDalFacade>();
			facade.Setup(f => f.GetRepositories(false, "")).Returns(source.Object);
			facade.Setup(f => f.Repositories).Returns(target.Object);
			var progress = new Mock<IProgressReport>();

			new PfrContentStoreMigration(new Mock<IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object, facade.Object)
				.ImportFrom("Data Source=nowhere", false, "", progress.Object);

			targetTasks.Verify(r => r.AddTask(route, SyncTaskType.UpdateConnection), Times.Once());
			targetTasks.Verify(r => r.AddTask(route, SyncTaskType.UpdateExchangesOnServer), Times.Never());
			progress.Verify(p => p.ReportProgress("Задачи синхронизации: перенесено 1"));
		}
	}
}
