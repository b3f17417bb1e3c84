/*
 * Exposes the admin repository set. Each read of Repositories builds a new RepositorySet, so
 * separate reads never share an instance.
 */
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.DAL.Implementation;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.Admin.DAL.Implimentation;
using LANBEREL.Admin.DAL.Repositories;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Admin.DAL.Implimentation
{
    public class AdminDalFacade : IAdminDalFacade
    {
        public IRepositorySet Repositories
        {
            get { return new LANBEREL.Admin.DAL.Implimentation.Repositories.RepositorySet(); }
        }
    }
}
