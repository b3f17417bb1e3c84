/*
 * Hands out the company and user repositories. Each property read creates a new repository and
 * gives it a factory that builds the matching mapper from an AdminDataContext.
 */
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Implementation;
using LANBEREL.Admin.DAL.Implementation.Content.DataContext;
using LANBEREL.Admin.DAL.Implementation.Repositories;
using LANBEREL.Admin.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Admin.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Admin.DAL.Implimentation.Repositories
{
    class RepositorySet : IRepositorySet
    {
        public ICompanyRepository CompanyRepository
        {
            get
            {
                // The lambda runs only when the repository invokes it, creating a new
                // CompanyMapper bound to the context passed in.
                return new CompanyRepository((d) => new CompanyMapper(d));
            }
        }

        public IUserRepository UserRepository
        {
            get
            {
                return new UserRepository((d) => new UserMapper(d));
            }
        }
    }
}
