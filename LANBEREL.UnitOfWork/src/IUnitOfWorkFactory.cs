namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Makes a new unit of work over a new store context on every call.
    /// </summary>
    public interface IUnitOfWorkFactory
    {
        IUnitOfWork Create();
    }
}
