/*
 * Reads and matches DisabledReporting rows for the generic Linq-to-SQL repository base.
 * ExecuteQuery narrows the table by company, orders it by ID, then applies optional skip and take
 * counts. Find locates an existing row for a business entity. GetBuilder and GetNewBusinessEntity
 * supply the builder and empty entity the base class works with.
 */
using System;
using System.Data.Linq;
using System.Linq;

using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Repository.DAL.Repositories;

namespace LANBEREL.Tax.DAL.Implimentation.Repositories
{
    internal class DisabledReportingRepository: BaseLTSqlQObjRepository<IDisabledReporting, DisabledReporting, IDisabledReportingBuilder, TaxDataContext, TaxDisabledReportingQueryParam>, IDisabledReportingRepository
    {
        #region Constructors
        /// <summary>
        /// Each constructor passes its mapper source, and optionally a context, to the base class
        /// unchanged.
        /// </summary>
        public DisabledReportingRepository(Func<TaxDataContext, IRepositoryMapper<IDisabledReporting, DisabledReporting>> mapperGenerator): base(mapperGenerator)
        {
        }

        public DisabledReportingRepository(Func<TaxDataContext, IRepositoryMapper<IDisabledReporting, DisabledReporting>> mapperGenerator, TaxDataContext context): base(mapperGenerator, context)
        {
        }

        public DisabledReportingRepository(GetMapperDelegate<TaxDataContext, IDisabledReporting, DisabledReporting> getMapperDelegate): base(getMapperDelegate)
        {
        }

        public DisabledReportingRepository(GetMapperDelegate<TaxDataContext, IDisabledReporting, DisabledReporting> getMapperDelegate, TaxDataContext context): base(getMapperDelegate, context)
        {
        }
        #endregion Constructors

        protected override void AdditionalActionsWhenDeleting(IDisabledReporting entity)
        {
        }

        protected override IDisabledReportingBuilder GetBuilder(IDisabledReporting entity)
        {
            // Wraps the given business entity in the builder the base class uses to fill it.
            return new DisabledReportingBuilder(entity);
        }

        protected override IDisabledReporting GetNewBusinessEntity()
        {
            return new DisabledReportingEntity();
        }

        #region Extract
        protected override IQueryable<DisabledReporting> ExecuteQuery(TaxDataContext context, TaxDisabledReportingQueryParam query)
        {
            IQueryable<DisabledReporting> result = context.DisabledReportings.AsQueryable();

            if(query.CompanyIdentifiers != null)
            {
                // Identifiers are compared as strings because Company.Identifier is matched in
                // text form.
                var companies = query.CompanyIdentifiers.Select(c=> c.ToString());
                var filter = ExpressionExtensions.BuildContainsExpression<DisabledReporting, string>(e => e.Company.Identifier, companies);
                result = result.Where(filter);
            }

            // Ordering by ID gives Skip and Take a fixed row order. For example, SkipCount 20 with
            // TakeCount 10 yields the 21st to 30th rows by ID.
            var orderedResult = result.OrderBy(x => x.ID);

            IQueryable<DisabledReporting> tmp = orderedResult;
            // A null or non-positive SkipCount skips nothing.
            if(query.SkipCount.HasValue && query.SkipCount.Value > 0)
                tmp = orderedResult.Skip(query.SkipCount.Value);

            if(query.TakeCount != null)
            {
                // A null or negative TakeCount means no limit. A value of 0 returns an in-memory
                // empty query, so the table is not read at all.
                if(query.TakeCount.Value >= 0)
                    tmp = query.TakeCount.Value != 0 ? tmp.Take(query.TakeCount.Value) : Enumerable.Empty<DisabledReporting>().AsQueryable();
            }

            return tmp;
        }

        /// <summary>
        /// An existing row is matched on the company and Knd: each company keeps its own rows.
        /// </summary>
        protected override DisabledReporting Find(IDisabledReporting bEntity)
        {
            // FirstOrDefault returns null when no row has this Knd for the company.
            var company = bEntity.CompanyIdentifier.ToString();
            return Table.FirstOrDefault(e => e.Knd == bEntity.Knd && e.Company.Identifier == company);
        }
        #endregion Extract
    }
}
