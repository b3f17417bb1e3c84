using System;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// A block of work over the current unit of work (see <see cref="IUnitOfWorkService"/>).
    /// Commit writes the changes made so far; disposing ends the block, and a scope that started
    /// its own transaction rolls it back when something was written in it but the scope itself
    /// was not committed.
    /// </summary>
    public interface IUnitOfWorkScope : IReadonlyUnitOfWorkScope, IDisposable
    {
        void Commit();
    }
}
