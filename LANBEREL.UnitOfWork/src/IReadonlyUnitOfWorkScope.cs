using System;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// A block of work that only reads (see <see cref="IUnitOfWorkService.GetReadonlyScope"/>):
    /// disposing ends it. <see cref="IUnitOfWorkScope"/> adds Commit.
    /// </summary>
    public interface IReadonlyUnitOfWorkScope : IDisposable
    {
    }
}
