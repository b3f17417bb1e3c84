using LANBEREL.Infrastructure.DAL;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;

namespace LANBEREL.Tax.DAL
{
    /// <summary>
    /// Single entry point to the tax data layer: repositories plus include sets.
    /// </summary>
    public interface ITaxDalFacade
    {
        IRepositorySet Repositories { get; }

        IIncludesSets Includes { get; }
    }
}
