/*
 * Gives the generic LINQ to SQL repository base the pieces it needs for disabled-reporting rows:
 * which builder to use, how to make a new business entity, how to query and how to find a stored
 * row. ExecuteQuery optionally filters by company identifiers, orders by ID and then applies skip
 * and take paging. Find locates a stored row by report identifier.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Pribevio.DAL.Implimentation.Repositories
{
    internal class DisabledReportingRepository: BaseLTSqlQObjRepository<IDisabledReporting, Implementation.Content.DataContext.DisabledReporting, IDisabledReportingBuilder, PribevioDataContext, PribevioDisabledReportingQueryParam>, DAL.Repositories.IDisabledReportingRepository
    {
        public DisabledReportingRepository(Func<PribevioDataContext, IRepositoryMapper<IDisabledReporting, DisabledReporting>> mapperGenerator) : base(mapperGenerator)
        {
        }

        public DisabledReportingRepository(Func<PribevioDataContext, IRepositoryMapper<IDisabledReporting, DisabledReporting>> mapperGenerator, PribevioDataContext context) : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Deleting needs no extra work here, so the override is left empty.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDisabledReporting entity)
        {
        }

        protected override IDisabledReportingBuilder GetBuilder(IDisabledReporting entity)
        {
            return new DisabledReportingBuilder(entity);
        }

        protected override IDisabledReporting GetNewBusinessEntity()
        {
            return new DisabledReportingEntity();
        }

        protected override IQueryable<DisabledReporting> ExecuteQuery(PribevioDataContext context, PribevioDisabledReportingQueryParam query)
        {
            // query preparation for select
            var finalQuery = context.DisabledReportings.AsQueryable();

            // A null identifier list means no company filter at all.
            if (query.CompanyIdentifiers != null){
                // The identifiers are turned into strings because the contains expression is typed
                // over string and compares against Company.Identifier.
                var stringCompanyIds = query.CompanyIdentifiers.Select(c => c.ToString()); 
                Expression<Func<DisabledReporting, bool>> containsExp = ExpressionExtensions.BuildContainsExpression<DisabledReporting, string>(e => e.Company.Identifier, stringCompanyIds);
                finalQuery = finalQuery.Where(containsExp);
            }


            // deferred query
            IQueryable<DisabledReporting> finalDefQuery = finalQuery
               .OrderBy(x => x.ID);  // order by is required when use skip

            // Only a positive skip count is applied; null, zero or a negative value starts at the
            // first row.
            if (query.SkipCount.HasValue && query.SkipCount.Value > 0)
                finalDefQuery = finalDefQuery.Skip(query.SkipCount.Value);

            // A take count of 0 returns an empty in-memory query instead of asking the database,
            // while null or a negative count means no limit. For example, skip 20 and take 10
            // yield rows 21 to 30 by ID.
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
                finalDefQuery = query.TakeCount.Value == 0
                    ? Enumerable.Empty<DisabledReporting>().AsQueryable()
                    : finalDefQuery.Take(query.TakeCount.Value);

            return finalDefQuery; // default query is deferred
        }

        protected override DisabledReporting Find(IDisabledReporting bEntity)
        {
            // Rows are matched by ReportIdentifier, not ID, and null comes back when none matches.
            return Table.FirstOrDefault(e => e.ReportIdentifier == bEntity.ReportIdentifier);
        }
    }
}
