using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Facade
{
    /// <summary>
    /// Entry point giving the repositories and the loading options for queries.
    /// </summary>
    public interface IFsgsDalFacade
    {
        IRepositorySet Repositories { get; }
        IIncludesSets Includes { get; }
    }
}
