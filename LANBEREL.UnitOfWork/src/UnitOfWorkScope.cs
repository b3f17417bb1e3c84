using System;
using System.Transactions;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// A scope either owns a new unit of work, opened inside a transaction scope of its own, or
    /// joins the unit of an owning scope further out. Commit writes the pending changes of the
    /// unit at once. When the owning scope is disposed, its transaction is completed if the owner
    /// committed or nothing was written in the unit, and rolled back otherwise, together with
    /// what joined scopes committed inside it; the changes still pending are dropped.
    /// </summary>
    internal sealed class UnitOfWorkScope : IUnitOfWorkScope
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly TransactionScope _transaction;
        private readonly UnitOfWorkScope _owner;
        private bool _committed;
        private bool _written;
        private bool _disposed;

        private UnitOfWorkScope(IUnitOfWork unitOfWork, TransactionScope transaction, UnitOfWorkScope owner, Type origin)
        {
            _unitOfWork = unitOfWork;
            _transaction = transaction;
            _owner = owner ?? this;
            UnitOfWork.Enter(unitOfWork, origin, _owner);
        }

        /// <summary>
        /// A scope over the unit of work of an owning scope.
        /// </summary>
        public static UnitOfWorkScope Join(UnitOfWorkScope owner, Type origin)
        {
            return new UnitOfWorkScope(owner._unitOfWork, null, owner, origin);
        }

        /// <summary>
        /// A scope owning a new unit of work from the factory. The transaction scope is opened
        /// first, so the unit's connection enlists in it.
        /// </summary>
        public static UnitOfWorkScope Start(IUnitOfWorkFactory factory, TransactionScopeOption option, IsolationLevel isolationLevel)
        {
            var transaction = option == TransactionScopeOption.Suppress
                ? new TransactionScope(TransactionScopeOption.Suppress)
                : new TransactionScope(option, new TransactionOptions { IsolationLevel = isolationLevel });
            try
            {
                return new UnitOfWorkScope(factory.Create(), transaction, null, factory.GetType());
            }
            catch
            {
                transaction.Dispose();
                throw;
            }
        }

        public void Commit()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            _owner._written = true;
            _unitOfWork.Commit();
            _committed = true;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            UnitOfWork.Leave(_unitOfWork);

            if (_owner != this)
            {
                return;
            }

            try
            {
                _unitOfWork.Dispose();
                if (_committed || !_written)
                {
                    _transaction.Complete();
                }
            }
            finally
            {
                _transaction.Dispose();
            }
        }
    }
}
