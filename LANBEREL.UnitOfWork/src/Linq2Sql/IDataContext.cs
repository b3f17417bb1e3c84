namespace LANBEREL.UnitOfWork.Linq2Sql
{
    /// <summary>
    /// A store context whose unit of work writes its changes through this method; a context may
    /// implement it explicitly to do more around the submit (e.g. remove the files of deleted
    /// rows).
    /// </summary>
    public interface IDataContext
    {
        void SubmitChanges();
    }
}
