/*
 * Repository for workers that turns a WorkerQueryParam into a LINQ to SQL query over the Workers
 * table. It also supplies the base repository's hooks: the builder, a new business entity and
 * lookup by identifier. ExecuteQuery adds each filter only when its parameter is set, so filters
 * combine with AND, and then applies optional ordering and paging. Both constructors hand the
 * mapper generator to the base repository, and the second also passes an existing context.
 */
using System;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.OrgStructure.DAL.Implementation.Repositories
{
    internal class WorkerRepository
        : BaseLTSqlQObjRepository<
            IWorker
            , Worker
            , IWorkerBuilder
            , OrgStructureDataContext
            , WorkerQueryParam>
        , IWorkerRepository
    {
        #region Конструкторы

        public WorkerRepository(Func<OrgStructureDataContext, IRepositoryMapper<IWorker, Worker>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public WorkerRepository(Func<OrgStructureDataContext, IRepositoryMapper<IWorker, Worker>> mapperGenerator, OrgStructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        #endregion Конструкторы

        protected override void AdditionalActionsWhenDeleting(IWorker entity)
        {
        }

        protected override IWorkerBuilder GetBuilder(IWorker entity)
        {
            return new WorkerBuilder(entity);
        }

        protected override IWorker GetNewBusinessEntity()
        {
            return new WorkerEntity();
        }

        protected override IQueryable<Worker> ExecuteQuery(OrgStructureDataContext context, WorkerQueryParam query)
        {
            IQueryable<Worker> returnQuery = context.Workers.AsQueryable();

            // An identifier that is null, empty or only white space adds no condition.
            if (!query.ForCompanyIdentifier.IsNullEmptyOrWhiteSpace())
                returnQuery = returnQuery.Where(w => w.Company.Identifier == query.ForCompanyIdentifier);

            // Count() enumerates the INN list. When the list has items, the built expression over
            // Company.Inn restricts workers to companies whose Inn is in it.
            if (query.ForCompanyInns.IsNotNull() && query.ForCompanyInns.Count() > 0)
            {
                var newExpression = ExpressionExtensions.BuildContainsExpression<Worker, string>(c => c.Company.Inn, query.ForCompanyInns);
                returnQuery = returnQuery.Where(newExpression);
            }

            if (query.WorkerIdentifiers.IsNotNull() && query.WorkerIdentifiers.Count > 0)
            {
                var newExpression = ExpressionExtensions.BuildContainsExpression<Worker, string>(w => w.Identifier, query.WorkerIdentifiers);
                returnQuery = returnQuery.Where(newExpression);
            }

            if (query.Birthday.HasValue)
                returnQuery = returnQuery.Where(w => w.Birthday == query.Birthday);

            // Gender is compared by its byte value, which is the form it has in the Worker row.
            if (query.Gender.HasValue)
                returnQuery = returnQuery.Where(w => w.Gender == (byte)query.Gender);

            if (query.IsFired.HasValue)
                returnQuery = returnQuery.Where(w => w.IsFired == query.IsFired.Value);

            // The division's Guid is turned into text to match the string Identifier stored in the
            // row.
            if (query.ForDivision != null)
                returnQuery = returnQuery.Where(w => w.Division.Identifier == query.ForDivision.Identifier.ToString());

            if (query.ForPost != null)
            {
                string postIdentifier = query.ForPost.Identifier.ToString();
                returnQuery = returnQuery.Where(
                    p => p.Post.Identifier == postIdentifier);
            }

            if (query.Snils.IsNotNullEmptyOrWhiteSpace())
                returnQuery = returnQuery.Where(w => w.SNILS == query.Snils);

            // Name filters are substring matches: "ov" matches any last name containing it. An
            // empty string adds no filter, but a white-space-only value still does.
            if (query.LastName.IsNotNullEmpty())
                returnQuery = returnQuery.Where(c => c.LastName.Contains(query.LastName));

            if (query.FirstName.IsNotNullEmpty())
                returnQuery = returnQuery.Where(c => c.FirstName.Contains(query.FirstName));

            if (query.Patronymic.IsNotNullEmpty())
                returnQuery = returnQuery.Where(c => c.Patronymic.Contains(query.Patronymic));

            // Without this flag, no ordering is applied before Skip and Take.
            if (query.OrderByDivisionsAndWorkers)
                returnQuery = returnQuery
                    .OrderBy(w => w.Division.DivisionTitle)
                    .ThenBy(w => w.LastName)
                    .ThenBy(w => w.FirstName)
                    .ThenBy(w => w.Patronymic);

            // Skip runs only for a positive count; null or zero skips nothing. With SkipCount 20
            // and TakeCount 10, the result is rows 21 to 30.
            IQueryable<Worker> workerQuery = query.SkipCount.HasValue && query.SkipCount.Value > 0
                                                 ? returnQuery.Skip(query.SkipCount.Value)
                                                 : returnQuery;

            // A null or negative TakeCount leaves the query unlimited. Zero returns an empty
            // in-memory queryable, so nothing reaches the database.
            if (query.TakeCount != null && query.TakeCount.Value >= 0)
                workerQuery = query.TakeCount.Value == 0
                                  ? Enumerable.Empty<Worker>().AsQueryable()
                                  : workerQuery.Take(query.TakeCount.Value);

            return workerQuery;
        }

        protected override Worker Find(IWorker bEntity)
        {
            // The Guid is converted to text before the query so the comparison matches the stored
            // string. FirstOrDefault returns null when no row has that key.
            string key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
