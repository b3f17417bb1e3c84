/*
 * Reads and matches disabled-reporting rows in the PFR data context. ExecuteQuery narrows the
 * table by company, orders it by ID and pages it. Find looks up an existing row by report and
 * company rather than by key. The base repository calls the override hooks: the builder and
 * new-entity factories, and a delete hook that does nothing here.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Utility.Extensions.ExpressionExtensions;

namespace LANBEREL.Pfr.DAL.Implimentation.Repositories
{
    internal class DisabledReportingRepository
        : BaseLTSqlQObjRepository
        <IDisabledReporting,
        Implementation.Content.DataContext.DisabledReporting,
        IDisabledReportingBuilder,
        PfrDataContext,
        PfrDisabledReportingQueryParam>,
        IDisabledReportingRepository
    {
        #region .ctor

        public DisabledReportingRepository(
            Func<PfrDataContext, IRepositoryMapper
                <IDisabledReporting, Implementation.Content.DataContext.DisabledReporting>> mapperGenerator)
            : base(mapperGenerator) { }

        public DisabledReportingRepository(
            Func<PfrDataContext, IRepositoryMapper
                <IDisabledReporting, Implementation.Content.DataContext.DisabledReporting>> mapperGenerator, PfrDataContext context)
            : base(mapperGenerator, context) { }
        #endregion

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

        protected override IQueryable<Implementation.Content.DataContext.DisabledReporting> ExecuteQuery(PfrDataContext context,
            PfrDisabledReportingQueryParam query)
        {
            // Each step below wraps the previous queryable, so nothing runs against the database
            // until the caller enumerates the result.
            var queryable = context.DisabledReportings.AsQueryable();

            if (query.CompanyIdentifiers != null)
            {
                // Company identifiers are Guids, but the table holds them as strings, so they are
                // compared in string form.
                var companiesIdentifiers = query.CompanyIdentifiers.Select(c => c.ToString());
                Expression<Func<Implementation.Content.DataContext.DisabledReporting, bool>> expression =
                    ExpressionExtensions.BuildContainsExpression<Implementation.Content.DataContext.DisabledReporting, string>(
                        e => e.Company.Identifier, companiesIdentifiers);

                queryable = queryable.Where(expression);
            }

            // Ordering by ID before Skip and Take keeps pages stable between calls. For example,
            // SkipCount 20 and TakeCount 10 return the 21st to 30th rows by ID.
            var orderedQueryable = queryable.OrderBy(x => x.ID);

            // A null, zero or negative SkipCount skips nothing.
            var skippedQueryable = (query.SkipCount != null && query.SkipCount.Value > 0)
                ? orderedQueryable.Skip(query.SkipCount.Value)
                : orderedQueryable;

            var takedQueryable = skippedQueryable;

            // A null or negative TakeCount leaves the count unlimited. Zero returns an empty
            // in-memory queryable, so no database query is sent.
            if (query.TakeCount.HasValue)
            {
                if (query.TakeCount.Value >= 0)
                    takedQueryable = query.TakeCount.Value == 0
                        ? Enumerable.Empty<Implementation.Content.DataContext.DisabledReporting>().AsQueryable()
                        : takedQueryable.Take(query.TakeCount.Value);
            }

            return takedQueryable;
        }

        /// <summary>
        /// Records are matched by the company and ReportIdentifier, not by ID.
        /// </summary>
        protected override Implementation.Content.DataContext.DisabledReporting Find(IDisabledReporting bEntity)
        {
            // The company Guid is turned into a string to match the stored Identifier column; the
            // first matching row, or null, is returned.
            var company = bEntity.CompanyIdentifier.ToString();
            return this.Table.FirstOrDefault(e => e.ReportIdentifier == bEntity.ReportIdentifier && e.Company.Identifier == company);
        }
    }
}
