using System;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// One session with a store: changes collect in it until Commit writes them; disposing it
    /// without a commit drops what was not written.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        void Commit();
    }
}
