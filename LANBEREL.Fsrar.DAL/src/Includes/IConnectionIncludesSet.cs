/*
 * Contract for the connection includes: one for licenses and one for activity areas.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    public interface IConnectionIncludesSet
    {
        IInclude<IConnection> IncludeLicenses { get; }

        IInclude<IConnection> IncludeAreas { get; }
    }
}
