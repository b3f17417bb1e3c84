using LANBEREL.Pfr.DAL.Includes;
using LANBEREL.Pfr.DAL.Repositories;

namespace LANBEREL.Pfr.DAL
{
  /// <summary>
  /// Single entry point to the repository set and the include sets.
  /// </summary>
  public interface IPfrDalFacade
  {
    IRepositorySet Repositories { get; }
    IIncludesSets Includes { get; }
  }
}
