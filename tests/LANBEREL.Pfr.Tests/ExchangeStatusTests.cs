/*
 * Tests exchange status rules and the connection-update sync task against Moq objects. The first
 * test grows an information exchange one transaction at a time and checks when StatusUpdater still
 * expects more. It then checks that finishing the exchange stamps both its status and its date.
 * The second test wires a DAL facade whose connection repository answers for one department, and
 * captures which sync identifiers the executor sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    public class ExchangeStatusTests
    {
        /// <summary>
        /// SetupAllProperties turns the mock's properties into stored values, so the Type assigned
        /// here is read back by the code under test.
        /// </summary>
        private static ITransaction Tran(TransactionType type)
        {
            var tran = new Mock<ITransaction>();
            tran.SetupAllProperties();
            tran.Object.Type = type;
            return tran.Object;
        }

        [Fact]
        public void ReportExchangeWaitsForProtocolAndIsFinishedWhenDone()
        {
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupAllProperties();
            exchange.Object.Type = ExchangeType.Information;
            var receiveConfirm = Tran(TransactionType.ReceiveConfirm);
            exchange.Object.Transactions = new[] { Tran(TransactionType.Information), receiveConfirm };
            var updater = new StatusUpdater(new ExchangeConfiguration());

            Assert.Equal(TransactionType.Information, new ExchangeConfiguration().FirstTransactionType(exchange.Object));
            // After the receipt confirmation the exchange is still open, because a protocol is yet
            // to come.
            Assert.True(updater.HasRemainTransactions(exchange.Object, receiveConfirm));

            var protocolConfirm = Tran(TransactionType.ProtocolConfirm);
            // Appending the protocol and its confirmation completes the chain, so nothing remains
            // after ProtocolConfirm.
            exchange.Object.Transactions = exchange.Object.Transactions.Concat(new[] { Tran(TransactionType.Protocol), protocolConfirm }).ToList();
            Assert.False(updater.HasRemainTransactions(exchange.Object, protocolConfirm));

            // Marking the exchange Done must also set FinishDate, which the mock keeps through
            // SetupAllProperties.
            updater.UpdateDocumentExchangeStatus(exchange.Object, DocumentExchangeStatus.Done, null);
            Assert.Equal(DocumentExchangeStatus.Done, exchange.Object.Status);
            Assert.NotNull(exchange.Object.FinishDate);
        }

        [Fact]
        public void UpdateConnectionTaskSendsSyncIdsOfOtherConnectionsOfTheDepartment()
        {
            var departmentId = Guid.NewGuid();
            var department = new Mock<IPFRDepartment>();
            department.Setup(d => d.Identifier).Returns(departmentId);
            Func<string, IConnection> connection = syncId =>
            {
                var c = new Mock<IConnection>();
                c.SetupAllProperties();
                c.Object.Identifier = Guid.NewGuid();
                c.Object.SyncIdentifier = syncId;
                c.Object.MainPfrDepartment = department.Object;
                return c.Object;
            };
            // Three connections of one department: the executing one, one with a sync identifier
            // and one with none.
            var own = connection("own");
            var synced = connection("other");
            var notSynced = connection(null);

            // DefaultValue.Mock makes Repositories and ConnectionRepository return mocks, so
            // Mock.Get can configure the nested repository.
            var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            // The query is matched only when it asks for this department's identifier.
            Mock.Get(dal.Object.Repositories.ConnectionRepository)
                .Setup(r => r.Query(It.Is<PfrConnectionQueryParam>(q => q.DepartmentIdentifier == departmentId), It.IsAny<IInclude<IConnection>[]>()))
                .Returns(new[] { own, synced, notSynced });
            var task = new Mock<ISyncTask>();
            task.Setup(t => t.Type).Returns(SyncTaskType.UpdateConnection);
            IEnumerable<string> sent = null;
            var client = new Mock<IAuthenticatedSyncClient>();
            // The callback keeps the identifiers the executor passed, so the test can compare them
            // afterwards.
            client.Setup(c => c.UpdateCompanyInfo(own, It.IsAny<IEnumerable<string>>()))
                .Callback<IConnection, IEnumerable<string>>((c, ids) => sent = ids)
                .Returns(new OperationStatus { IsSuccess = true });

            new SyncTaskExecutorFactory(dal.Object, new Mock<IPfrUoWService>().Object)
                .GetExecutor(task.Object)
                .Execute(task.Object, client.Object, own);

            // Only "other" is sent: both the executing connection and the one with a null sync
            // identifier are left out.
            Assert.Equal(new[] { "other" }, sent);
        }
    }
}
