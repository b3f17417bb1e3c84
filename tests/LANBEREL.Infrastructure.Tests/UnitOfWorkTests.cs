/*
 * Tests InfrastructureUoWService scopes over an ObservedFactory, which records each data context
 * with its Submits count and Disposed flag. The last test uses the program's own factory and LINQ
 * to SQL context instead. TransactionOutcome.EnlistInCurrent joins the transaction current inside
 * a scope and later reports whether it committed or rolled back. The tests cover a nested Required
 * scope sharing the outer unit, an uncommitted owner rolling back what a joined scope wrote,
 * RequiresNew opening a unit of its own, and a queued insert dropped by an uncommitted scope.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class UnitOfWorkTests
    {
        [Fact]
        public void CommittedScope_SubmitsThroughIDataContext_NestedScopeJoinsIt_TransactionCommits()
        {
            var factory = new ObservedFactory();
            var service = new InfrastructureUoWService(factory);
            TransactionOutcome transaction;

            using (var scope = service.GetScope())
            {
                // Taken inside the outer scope, so it records the transaction that scope owns.
                transaction = TransactionOutcome.EnlistInCurrent();
                using (var inner = service.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    inner.Commit();
                }
                scope.Commit();
            }

            var context = factory.Contexts.Single();
            // The inner Required scope joined the outer unit, so both commits submitted on the one
            // context: one context, 2 submits.
            Assert.Equal(2, context.Submits);
            Assert.True(context.Disposed);
            // The transaction commits because its owning outer scope committed.
            Assert.Equal("commit", transaction.Outcome);
        }

        [Fact]
        public void OwnerLeftUncommitted_AfterAJoinedScopeWrote_RollsBack_AndUnwrittenScopeCompletes()
        {
            var factory = new ObservedFactory();
            var service = new InfrastructureUoWService(factory);
            TransactionOutcome written, untouched;

            using (service.GetScope())
            {
                written = TransactionOutcome.EnlistInCurrent();
                using (var inner = service.GetScope())
                {
                    inner.Commit();
                }
            }

            using (service.GetScope())
            {
                untouched = TransactionOutcome.EnlistInCurrent();
            }

            // The joined scope's commit submitted once, but the owning scope ended without Commit,
            // so its transaction rolled back.
            Assert.Equal("rollback", written.Outcome);
            // A scope that wrote nothing completes its transaction even without Commit.
            Assert.Equal("commit", untouched.Outcome);
            Assert.Equal(1, factory.Contexts[0].Submits);
            Assert.All(factory.Contexts, c => Assert.True(c.Disposed));
        }

        [Fact]
        public void RequiresNew_WorksOnAUnitOfItsOwn_WhileTheOuterOneStaysCurrentAfterwards()
        {
            var factory = new ObservedFactory();
            var service = new InfrastructureUoWService(factory);

            using (service.GetScope())
            {
                var outer = UnitOfWork.UnitOfWork.Current;
                using (var separate = service.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    // RequiresNew makes a different unit current for the inner block.
                    Assert.NotSame(outer, UnitOfWork.UnitOfWork.Current);
                    separate.Commit();
                }
                // Disposing the separate scope restores the outer unit as current.
                Assert.Same(outer, UnitOfWork.UnitOfWork.Current);
            }

            Assert.Equal(2, factory.Contexts.Count);
            // Contexts are in creation order. The outer one, never committed, has 0 submits and
            // the separate one has 1.
            Assert.Equal(new[] { 0, 1 }, factory.Contexts.Select(c => c.Submits));
            Assert.Null(UnitOfWork.UnitOfWork.Current);
        }

        [Fact]
        public void ProgramFactory_RepositoryQueuesOnTheCurrentUnit_AndAnUncommittedScopeDropsIt()
        {
            var service = new InfrastructureUoWService(new InfrastructureUoWFactory());
            var facade = new InfrastructureDalFacade(new AppState(), null);
            InfrastructureDataContext context;

            using (service.GetScope())
            {
                // The write only queues an insert on the current unit's context; nothing is
                // submitted.
                facade.Repositories.UserActionsRepository.WriteUserAction("ivanov", UserActionType.CreateCompany, "ООО Альфа");
                context = ((LinqToSqlUnitOfWork<InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current).Context;
                var queued = Assert.IsType<UserActionsHistory>(context.GetChangeSet().Inserts.Single());
                Assert.Equal("ivanov", queued.UserLogin);
                // The action type is stored as its byte value.
                Assert.Equal((byte)UserActionType.CreateCompany, queued.ActionType);
            }

            // The scope disposed its context with the insert unsubmitted.
            Assert.ThrowsAny<Exception>(() => context.GetChangeSet());
        }
    }
}
