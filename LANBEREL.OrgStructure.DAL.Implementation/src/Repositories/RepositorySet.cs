/*
 * Builds repositories on demand: each property read creates a new repository and gives it a lambda
 * that makes its mapper from a data context, so mappers are built per context and never shared
 * across contexts.
 */
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.Implementation.Repositories
{
    internal class RepositorySet : IRepositorySet
    {
        #region Repositories factory methods

        /// <summary>
        /// A new PostRepository is built on every read; its mapper comes from whatever data context
        /// the repository later supplies.
        /// </summary>
        public IPostRepository PostRepository
        {
            get
            {
                return
                    new PostRepository(
                        dataContext =>
                        new PostMapper(dataContext));
            }
        }
        public IDivisionRepository DivisionRepository
        {
            get
            {
                return
                    new DivisionRepository(
                        dataContext =>
                        new DivisionMapper(dataContext));
            }
        }
        /// <summary>
        /// The worker mapper is composed from six child mappers. All of them are created from the
        /// same data context as the WorkerMapper itself, so nested addresses, divisions, posts,
        /// documents, birthplaces and contracts map against one context.
        /// </summary>
        public IWorkerRepository WorkerRepository
        {
            get
            {
                return
                   new WorkerRepository(
                       dataContext =>
                       {
                           var addressMapper = new AddressMapper(dataContext);
                           var divisionMapper = new DivisionMapper(dataContext);
                           var postMapper = new PostMapper(dataContext);
                           var identityDocumentMapper = new IdentityDocumentMapper(dataContext);
                           var birthplaceMapper = new BirthplaceMapper(dataContext);
                           var contractMapper = new EmploymentContractMapper(dataContext);
                           
                           return new WorkerMapper(dataContext, addressMapper, divisionMapper, postMapper, identityDocumentMapper, birthplaceMapper, contractMapper);
                       }
                       );
            }
        }
        #endregion
    }
}
