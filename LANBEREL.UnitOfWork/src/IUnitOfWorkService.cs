using System.Data;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Opens unit-of-work scopes for one store. The scope that finds no unit of work of its store
    /// on the thread makes one, and the repositories of that store work on it until the scope is
    /// disposed; scopes opened inside it join it unless their options ask for a new one.
    /// </summary>
    public interface IUnitOfWorkService
    {
        /// <summary>
        /// Joins the current unit of work of the store, or starts one in a transaction.
        /// </summary>
        IUnitOfWorkScope GetScope();

        IUnitOfWorkScope GetScope(UnitOfWorkScopeTransactionOptions participationMode);

        /// <summary>
        /// The isolation level applies when the scope starts its own transaction.
        /// </summary>
        IUnitOfWorkScope GetScope(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted,
                                  UnitOfWorkScopeTransactionOptions scopeTransaction = UnitOfWorkScopeTransactionOptions.Required);

        /// <summary>
        /// Joins the current unit of work of the store, or starts one outside any transaction.
        /// </summary>
        IUnitOfWorkScope GetReadonlyScope();

        /// <summary>
        /// The same as <see cref="GetScope()"/>: changes of the scope are written by Commit
        /// whatever isEditableByDefault says.
        /// </summary>
        IUnitOfWorkScope GetReadWriteScope(bool isEditableByDefault = true);
    }
}
