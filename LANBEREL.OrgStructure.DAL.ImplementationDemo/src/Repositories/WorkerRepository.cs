using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.Repositories
{
    #region WorkerRepository

    /// <summary>
    /// Репозиторий Сотрудников.
    /// </summary>
    internal class WorkerRepository : BaseEFQObjRepository<IWorker, OS_Worker, IWorkerBuilder,
            OrgStructureDBEntities, WorkerQueryParam>, IWorkerRepository
    {
        #region constructor/destructor

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        public WorkerRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IWorker, OS_Worker>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="mapperGenerator">
        /// Делегат, принимающий на вход исходный контекст ООП объекта и отдающий на выходе Маппер Бизнес-Сущности
        /// для текущего репозитория.
        /// <remarks>
        /// Для ленивой генерации используется делегат, чтобы дать возможность настраивать мапперы с использованием
        /// уже существующих объектов. Например, из DAL Репозитория.
        /// </remarks>
        /// </param>
        /// <param name="context">Контекст.</param>
        public WorkerRepository(Func<OrgStructureDBEntities, IRepositoryMapper<IWorker, OS_Worker>> mapperGenerator,
            OrgStructureDBEntities context) : base(mapperGenerator, context)
        {
        }

        #endregion

        #region

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.Remove"/>.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IWorker entity)
        {
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetBuilder"/>.
        /// </summary>
        protected override IWorkerBuilder GetBuilder(IWorker entity)
        {
            return new WorkerBuilder(entity);
        }

        /// <summary>
        /// <see cref="BaseEFRepository{TBusinessEntity,TDataEntity,TBuilder,TContext}.GetNewBusinessEntity"/>.
        /// </summary>
        protected override IWorker GetNewBusinessEntity()
        {
            return new WorkerEntity();
        }

        #endregion

        #region overrides of BaseEQObjRepository<IWorker,OS_Worker,IWorkerBuilder,OrgStructureDBEntities,WorkerQueryParam>

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity,TDataEntity,TBuilder,TContext,TQueryParams}.ExecuteQuery"/>.
        /// </summary>
        protected override IQueryable<OS_Worker> ExecuteQuery(OrgStructureDBEntities context, WorkerQueryParam query)
        {
            // Every filter narrows the query further with AND; each one is used only when its
            // parameter is set.
            var dataEntityQueryObj = context.OS_Worker.AsQueryable();

            // The company is matched by its identifier string here, not by a company object as in
            // the other repositories.
            if (!query.ForCompanyIdentifier.IsNullEmptyOrWhiteSpace())
            {
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => w.Company.Identifier == query.ForCompanyIdentifier);
            }

            // A null or empty INN list adds no filter; a list that has items becomes a SQL IN, and
            // duplicates in it do not change the result.
            if (query.ForCompanyInns.IsNotNull() && query.ForCompanyInns.Count() > 0)
            {
                // The list is copied into a local so the provider can turn Contains into a
                // parameter list.
                var inns = query.ForCompanyInns.ToList();

                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => inns.Contains(w.Company.Inn));
            }

            // The identifier list works the same way: empty means no filter, otherwise any
            // identifier in the list matches.
            if (query.WorkerIdentifiers.IsNotNull() && query.WorkerIdentifiers.Count > 0)
            {
                var identifiers = query.WorkerIdentifiers.ToList();

                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => identifiers.Contains(w.Identifier));
            }

            if (query.Birthday.HasValue)
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => w.Birthday == query.Birthday);

            if (query.Gender.HasValue)
            {
                // The gender value is cast to byte outside the predicate, because the column
                // stores it as a byte and the cast must not be left to the query.
                byte gender = (byte) query.Gender;
                
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => w.Gender == gender);
            }

            if (query.IsFired.HasValue)
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => w.IsFired == query.IsFired.Value);

            // The division identifier is taken as a string beforehand so the navigation comparison
            // can be translated.
            if (query.ForDivision != null)
            {
                string forDivisionIdentifier = query.ForDivision.Identifier.ToString();
                
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(w => w.OS_Division.Identifier == forDivisionIdentifier);
            
            }

            if (query.ForPost != null)
            {
                // The post filter follows the division filter, and both can apply at once.
                string postIdentifier = query.ForPost.Identifier.ToString();
                
                dataEntityQueryObj =
                    dataEntityQueryObj.Where(p => p.OS_Post.Identifier == postIdentifier);            
                }

            // Sorting is applied only on request and always before paging, so Skip and Take work
            // on a fixed order: division title, then last name, first name and patronymic.
            if (query.OrderByDivisionsAndWorkers)
            {
                dataEntityQueryObj = 
                    dataEntityQueryObj
                    .OrderBy(w => w.OS_Division.DivisionTitle)
                    .ThenBy(w => w.LastName)
                    .ThenBy(w => w.FirstName)
                    .ThenBy(w => w.Patronymic);
            }

            // A skip count of zero or less skips nothing; without the sort above, the rows are
            // ordered by identifier before skipping.
            var queryObj = query.SkipCount.HasValue && query.SkipCount.Value > 0
                               ? (query.OrderByDivisionsAndWorkers
                                      ? dataEntityQueryObj
                                      : dataEntityQueryObj.OrderBy(w => w.Identifier))
                                   .Skip(query.SkipCount.Value)
                               : dataEntityQueryObj;

            if (query.TakeCount.HasValue)
            {
                // A negative take count turns the limit off and keeps only the skip.
                if (query.TakeCount.Value < 0)
                {
                    return queryObj;
                }

                // A take count of zero gives an empty result without a database round trip; for
                // example, skip 20 and take 10 return rows 21 to 30.
                queryObj = query.TakeCount.Value == 0
                    ? Enumerable.Empty<OS_Worker>().AsQueryable()
                    : queryObj.Take(query.TakeCount.Value);
            }

            return queryObj;
        }

        /// <summary>
        /// <see cref="BaseEQObjRepository{TBusinessEntity, TDataEntity, TBuilder, TContext, TQueryParams}.Find(TBusinessEntity)"/>.
        /// </summary>
        protected override OS_Worker Find(IWorker bEntity)
        {
            // The lookup is by identifier string and returns null when no worker matches.
            string identifier = bEntity.Identifier.ToString();

            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion
    }

    #endregion

}
