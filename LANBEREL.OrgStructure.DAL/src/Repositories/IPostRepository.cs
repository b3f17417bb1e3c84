using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий должностей.
    /// </summary>
    public interface IPostRepository : IQueryObjectRepository<IPost, IPostBuilder, PostQueryParam>
    {
    }
}
