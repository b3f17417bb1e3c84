using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Репозитарий групп контрагентов
    /// </summary>
    public interface IContractorsGroupRepository : IQueryObjectRepository<IContractorGroup, IContractorsGroupBuilder, ContractorGroupQueryParam>
    {
    }
}
