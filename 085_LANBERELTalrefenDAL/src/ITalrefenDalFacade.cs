using LANBEREL.Talrefen.DAL.Includes;
using LANBEREL.Talrefen.DAL.Repositories;

namespace LANBEREL.Talrefen.DAL
{
    /// <summary>
    /// Single entry point exposing both the repositories and the include sets.
    /// </summary>
    public interface ITalrefenDalFacade
    {
        IRepositorySet Repositories { get; }

        IIncludesSets Includes { get; }
    }
}
