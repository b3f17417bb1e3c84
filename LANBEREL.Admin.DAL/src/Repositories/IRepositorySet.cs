/*
 * Groups the company and user repositories so callers get both together.
 */
namespace LANBEREL.Admin.DAL.Repositories
{
    public interface IRepositorySet
    {
        ICompanyRepository CompanyRepository { get; }

        IUserRepository UserRepository { get; }
    }
}
