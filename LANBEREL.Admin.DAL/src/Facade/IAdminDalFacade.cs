/*
 * Entry point of the admin data layer, exposing its repositories as one set.
 */
using LANBEREL.Admin.DAL.Repositories;

namespace LANBEREL.Admin.DAL.Facade
{
    public interface IAdminDalFacade
    {
        IRepositorySet Repositories { get; }
    }
}
