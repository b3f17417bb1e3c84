using LANBEREL.Fsrar.DAL.Includes;
using LANBEREL.Fsrar.DAL.Repositories;

namespace LANBEREL.Fsrar.DAL
{
    /// <summary>
    /// Entry point to repositories and eager-loading options.
    /// </summary>
    public interface IFsrarDalFacade
    {
        IRepositorySet Repositories { get; }

        IIncludesSets Includes { get; }
    }
}
