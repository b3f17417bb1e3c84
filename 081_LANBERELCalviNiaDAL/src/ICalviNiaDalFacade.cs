using LANBEREL.CalviNia.DAL.Repositories;
using LANBEREL.CalviNia.DAL.Includes;


namespace LANBEREL.CalviNia.DAL
{
    /// <summary>
    /// Single entry point to repositories and include sets.
    /// </summary>
    public interface ICalviNiaDalFacade
    {
        IRepositorySet Repositories { get; }
        IIncludesSets Includes { get; }
    }
}
