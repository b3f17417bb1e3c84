namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// A scope service whose transactions are always read committed, whatever level a caller
    /// asks for.
    /// </summary>
    public abstract class FixedIsolationLevelUnitOfWorkService : BaseUnitOfWorkService
    {
        protected FixedIsolationLevelUnitOfWorkService(IUnitOfWorkFactory uowFactory)
            : base(uowFactory)
        {
        }

        protected override System.Data.IsolationLevel ResolveIsolationLevel(System.Data.IsolationLevel requested)
        {
            return System.Data.IsolationLevel.ReadCommitted;
        }
    }
}
