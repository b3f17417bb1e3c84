/*
 * Hands out repositories for posts, divisions and workers, building a new one on every property
 * read. Each repository receives a delegate that takes an OrgStructureDBEntities context and
 * builds the mapper for it. That ties each mapper to whatever context the repository base class
 * supplies. The worker mapper is composed from mappers for its related entities, all built over
 * that same context.
 */
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.Mappers;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Repositories
{
    /// <summary>
    /// Фабрика репозиториев Сведений об организационной структуре СПС3.
    /// </summary>
    internal class RepositorySetDemo : IRepositorySet
    {
        #region IRepositorySet

        /// <summary>
        /// <see cref="IRepositorySet.PostRepository"/>.
        /// </summary>
        public IPostRepository PostRepository
        {
            get
            {
                // The mapper is built from the context handed to the delegate.
                return new PostRepository(d => new PostMapper(d));
            }
        }
        
        /// <summary>
        /// <see cref="IRepositorySet.DivisionRepository"/>.
        /// </summary>
        public IDivisionRepository DivisionRepository
        {
            get
            {
                return new DivisionRepository(d => new DivisionMapper(d));
            }
        }
        
        /// <summary>
        /// <see cref="IRepositorySet.WorkerRepository"/>.
        /// </summary>
        public IWorkerRepository WorkerRepository
        {
            get
            {
                return new WorkerRepository(d =>
                    {
                        // Every nested mapper receives the same context d as the worker mapper, so
                        // related entities are mapped against one context.
                        var addressMapper = new AddressMapper(d);
                        var divisionMapper = new DivisionMapper(d);
                        var postMapper = new PostMapper(d);
                        var indentityDocumentMapper = new IdentityDocumentMapper(d); 
                        var birthPlaceMapper = new BirthplaceMapper(d); 
                        var employmentContractMapper = new EmploymentContractMapper(d);

                        // Typed as the interface so the lambda's result matches the mapper
                        // delegate the WorkerRepository constructor takes.
                        IRepositoryMapper<IWorker, OS_Worker> mapper = new WorkerMapper(
                            d, addressMapper, divisionMapper, postMapper, indentityDocumentMapper, birthPlaceMapper,
                            employmentContractMapper);

                        return mapper;

                    }
                );
            }
        }
        #endregion
    }
}
