/*
 * Hands out unit-of-work scopes for one store, all built from the factory passed to the
 * constructor. Every GetScope overload funnels into the three-argument one. That overload passes
 * the requested isolation level through the overridable ResolveIsolationLevel, maps it to a
 * System.Transactions level, and then either starts a fresh scope or joins one already open for
 * the same factory type. Required requests and the read-only scope join an existing owner when
 * UnitOfWork.FindOwner returns one, while RequiresNew and Suppress always start their own.
 * StartReadonlyScope needs no instance and works on any factory.
 */
using System;
using System.Transactions;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Opens the scopes of one store, whose units of work come from the factory given to it.
    /// </summary>
    public abstract class BaseUnitOfWorkService : IUnitOfWorkService
    {
        private readonly IUnitOfWorkFactory _uowFactory;

        protected BaseUnitOfWorkService(IUnitOfWorkFactory uowFactory)
        {
            // Checking here means the readonly field is never null in any later call, since the
            // constructor is its only assignment.
            if (uowFactory == null)
            {
                throw new ArgumentNullException("uowFactory");
            }

            _uowFactory = uowFactory;
        }

        public IUnitOfWorkScope GetScope()
        {
            return GetScope(System.Data.IsolationLevel.ReadCommitted, UnitOfWorkScopeTransactionOptions.Required);
        }

        public IUnitOfWorkScope GetScope(UnitOfWorkScopeTransactionOptions participationMode)
        {
            return GetScope(System.Data.IsolationLevel.ReadCommitted, participationMode);
        }

        public IUnitOfWorkScope GetScope(System.Data.IsolationLevel isolationLevel = System.Data.IsolationLevel.ReadCommitted,
                                         UnitOfWorkScopeTransactionOptions scopeTransaction = UnitOfWorkScopeTransactionOptions.Required)
        {
            // Resolution runs before the switch, so an override affects every branch that starts a
            // scope; e.g. a subclass turning Snapshot into Serializable yields a Serializable
            // transaction even for Suppress.
            var level = ToTransactionIsolation(ResolveIsolationLevel(isolationLevel));
            switch (scopeTransaction)
            {
                case UnitOfWorkScopeTransactionOptions.RequiresNew:
                    return UnitOfWorkScope.Start(_uowFactory, TransactionScopeOption.RequiresNew, level);
                case UnitOfWorkScopeTransactionOptions.Suppress:
                    return UnitOfWorkScope.Start(_uowFactory, TransactionScopeOption.Suppress, level);
                // Required and any unlisted option value end here; when an existing owner is
                // joined, the resolved level is not passed on, so the joined scope keeps whatever
                // level it started with.
                default:
                    return JoinOrStart(TransactionScopeOption.Required, level);
            }
        }

        public IUnitOfWorkScope GetReadonlyScope()
        {
            // This bypasses ResolveIsolationLevel, so an override never changes the level of a
            // read-only scope.
            return JoinOrStart(TransactionScopeOption.Suppress, System.Transactions.IsolationLevel.ReadCommitted);
        }

        public IUnitOfWorkScope GetReadWriteScope(bool isEditableByDefault = true)
        {
            return GetScope();
        }

        /// <summary>
        /// A scope of its own, outside any transaction, over a new unit of work of the given
        /// factory (such as one over another database): the repositories of its store read through
        /// that unit until the scope is disposed.
        /// </summary>
        public static IUnitOfWorkScope StartReadonlyScope(IUnitOfWorkFactory factory)
        {
            return UnitOfWorkScope.Start(factory, TransactionScopeOption.Suppress, System.Transactions.IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// The isolation level that a scope starting its own transaction gets for the requested
        /// one.
        /// </summary>
        protected virtual System.Data.IsolationLevel ResolveIsolationLevel(System.Data.IsolationLevel requested)
        {
            return requested;
        }

        private IUnitOfWorkScope JoinOrStart(TransactionScopeOption option, System.Transactions.IsolationLevel level)
        {
            // The lookup is keyed on the factory's runtime type rather than this instance, so an
            // owner started from another instance of the same factory class can be matched.
            var origin = _uowFactory.GetType();
            var owner = UnitOfWork.FindOwner(origin);
            return owner != null
                ? UnitOfWorkScope.Join(owner, origin)
                : UnitOfWorkScope.Start(_uowFactory, option, level);
        }

        private static System.Transactions.IsolationLevel ToTransactionIsolation(System.Data.IsolationLevel level)
        {
            switch (level)
            {
                case System.Data.IsolationLevel.ReadUncommitted:
                    return System.Transactions.IsolationLevel.ReadUncommitted;
                case System.Data.IsolationLevel.RepeatableRead:
                    return System.Transactions.IsolationLevel.RepeatableRead;
                case System.Data.IsolationLevel.Serializable:
                    return System.Transactions.IsolationLevel.Serializable;
                case System.Data.IsolationLevel.Snapshot:
                    return System.Transactions.IsolationLevel.Snapshot;
                case System.Data.IsolationLevel.Chaos:
                    return System.Transactions.IsolationLevel.Chaos;
                // ReadCommitted itself, Unspecified and any value not listed above all land here;
                // e.g. Unspecified gives ReadCommitted.
                default:
                    return System.Transactions.IsolationLevel.ReadCommitted;
            }
        }
    }
}
