using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.Repositories
{
    /// <summary>
    /// Репозиторий сотрудников.
    /// </summary>
    public interface IWorkerRepository : IQueryObjectRepository<IWorker, IWorkerBuilder, WorkerQueryParam>
    {
    }
}
