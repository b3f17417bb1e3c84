/*
 * Groups the post, division and worker repositories so callers reach all three through one object.
 */
using LANBEREL.Repository;

namespace LANBEREL.OrgStructure.DAL.Repositories
{
    public interface IRepositorySet
    {
        IPostRepository PostRepository
        {
            get;
        }

        IDivisionRepository DivisionRepository
        {
            get;
        }

        IWorkerRepository WorkerRepository
        {
            get;
        }
    }
}
