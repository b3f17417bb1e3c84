/*
 * Reads and maintains financial statement rows in the contractors-check data context on top of a
 * generic repository base class. ExecuteQuery turns a FinancialStatementQueryParam into an
 * unexecuted IQueryable in three stages: optional filters, then ordering, then skip and take. The
 * mapper generator passed to the constructors converts between IFinancialStatement and
 * Contractors_FinancialStatement rows. Find and AdditionalActionsWhenDeleting locate rows by the
 * entity's Identifier converted to a string.
 */
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.Services.DAL.FinancialReporting.Repositories;
using LANBEREL.Services.DAL.Implementation.FinancialReporting.Mappers;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Services.DAL.FinancialReporting;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.Linq.Expressions;
using System;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Services.DAL.Implementation.FinancialReporting.Repositories
{
    internal class FinancialStatementRepository : BaseLTSqlQObjRepository<
        IFinancialStatement,
        Contractors_FinancialStatement,
        IFinancialStatementBuilder,
        DataContext.ContractorsCheckDataContext,
        FinancialStatementQueryParam>,
        IFinancialStatementRepository
    {
        public FinancialStatementRepository(System.Func<DataContext.ContractorsCheckDataContext, IRepositoryMapper<IFinancialStatement, Contractors_FinancialStatement>> mapperGenerator)
            :base(mapperGenerator)
        {}

        public FinancialStatementRepository(System.Func<DataContext.ContractorsCheckDataContext, IRepositoryMapper<IFinancialStatement, Contractors_FinancialStatement>> mapperGenerator, DataContext.ContractorsCheckDataContext context)
            : base(mapperGenerator, context)
        {}

        protected override IFinancialStatement GetNewBusinessEntity()
        {
            return new ProxyFinancialStatementEntity(
                contentStream =>
                {
                    return;
                });
        }

        /// <summary>
        /// Runs while an entity is being deleted. It finds the statement row by its string
        /// Identifier and, if that row exists, marks the Egrul_Stores row referenced by its StoreID
        /// for deletion, so the store record is removed on the next SubmitChanges. A missing
        /// statement or a missing store is ignored.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IFinancialStatement entity)
        {
            var deletedStatement = DataContext.Contractors_FinancialStatements.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());

            if (deletedStatement == null)
            {
                return;
            }

            var statementStore = DataContext.Egrul_Stores.FirstOrDefault(s => s.ID == deletedStatement.StoreID);

            if (statementStore != null)
            {
                DataContext.Egrul_Stores.DeleteOnSubmit(statementStore);
            }
        }

        protected override IFinancialStatementBuilder GetBuilder(IFinancialStatement entity)
        {
            return new FinancialStatementBuilder(entity);
        }

        protected override IFinancialStatement ConfigureBeforeReturn(IFinancialStatement bEntity)
        {
            return base.ConfigureBeforeReturn(bEntity);
        }

        protected override Contractors_FinancialStatement Find(IFinancialStatement bEntity)
        {
            // The key is built once, before the query, so the lambda compares the string
            // Identifier column with a plain value.
            var key = bEntity.Identifier.ToString();

            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        /// <summary>
        /// A filter is added only when its parameter is set, and all added filters are combined
        /// with AND. With nothing set, every row is returned ordered by Identifier.
        /// </summary>
        protected override IQueryable<Contractors_FinancialStatement> ExecuteQuery(DataContext.ContractorsCheckDataContext context, FinancialStatementQueryParam query)
        {
            var result = context.Contractors_FinancialStatements.AsQueryable();

            if (query.FromDate.HasValue)
            {
                result = result.Where(c => c.CreationDate >= query.FromDate.Value);
            }
            if (query.ToDate.HasValue)
            {
                result = result.Where(c => c.CreationDate <= query.ToDate.Value);
            }
            // Inn and Name are matched as substrings, so an Inn parameter of 7707 also matches a
            // row whose Inn is 770712345; whitespace-only values apply no filter.
            if (!query.Inn.IsNullEmptyOrWhiteSpace())
            {
                result = result.Where(c => c.Inn.Contains(query.Inn));
            }
            if (!query.Name.IsNullEmptyOrWhiteSpace())
            {
                result = result.Where(c => c.CompanyName.Contains(query.Name));
            }
            // WithoutContractor true keeps only rows with no ContractorID and false keeps only
            // rows that have one; null applies no contractor filter.
            if (query.WithoutContractor.HasValue)
            {
                result = result.Where(c => c.ContractorID.HasValue == !query.WithoutContractor.Value);
            }
            // Filters through the linked contracting party, comparing its string Identifier with
            // the parameter converted to a string.
            if (query.ContractorIdentifier.HasValue)
            {
                result = result.Where(c => c.Edo_ContractingParty.Identifier == query.ContractorIdentifier.ToString());
            }

            if (query.FormatType.HasValue)
            {
                result = result.Where(c => c.FormatType == (int)query.FormatType);
            }

            // Identifier is the starting order, which makes the result an ordered query that the
            // ThenBy calls below can extend.
            var orderedResult = result.OrderBy(x => x.Identifier);

            // Here the first requested key among CreationDate, Inn and FormatType starts the order
            // with OrderBy, and each later key is appended with ThenBy. For example, Inn ascending
            // plus FormatType descending gives OrderBy(Inn).ThenByDescending(FormatType).
            // Identifier is appended last as a tie-breaker, so rows with equal keys keep a fixed
            // order across Skip and Take pages.
            if (query.UseThenBy)
            {
                if (query.OrderByCreationDate.HasValue)
                {
                    orderedResult = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.CreationDate) : orderedResult.OrderByDescending(x => x.CreationDate);
                }
                if (query.OrderByInn.HasValue)
                {
                    if (query.OrderByCreationDate.HasValue)
                        orderedResult = query.OrderByInn.Value == OrderBy.Asc ? orderedResult.ThenBy(x => x.Inn) : orderedResult.ThenByDescending(x => x.Inn);
                    else
                        orderedResult = query.OrderByInn.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.Inn) : orderedResult.OrderByDescending(x => x.Inn);
                }
                if (query.OrderByFormatType.HasValue)
                {
                    if (query.OrderByCreationDate.HasValue || query.OrderByInn.HasValue)
                        orderedResult = query.OrderByFormatType.Value == OrderBy.Asc ? orderedResult.ThenBy(x => x.FormatType) : orderedResult.ThenByDescending(x => x.FormatType);
                    else
                        orderedResult = query.OrderByFormatType.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.FormatType) : orderedResult.OrderByDescending(x => x.FormatType);
                }
                orderedResult = orderedResult.ThenBy(x => x.Identifier);
            }
            else
            {
                // Here each requested key gets its own OrderBy instead of ThenBy, so the keys are
                // not chained into sort levels as in the branch above, and no Identifier
                // tie-breaker is added.
                if (query.OrderByCreationDate.HasValue)
                {
                    orderedResult = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.CreationDate) : orderedResult.OrderByDescending(x => x.CreationDate);
                }
                if (query.OrderByInn.HasValue)
                {
                    orderedResult = query.OrderByInn.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.Inn) : orderedResult.OrderByDescending(x => x.Inn);
                }
                if (query.OrderByFormatType.HasValue)
                {
                    orderedResult = query.OrderByFormatType.Value == OrderBy.Asc ? orderedResult.OrderBy(x => x.FormatType) : orderedResult.OrderByDescending(x => x.FormatType);
                }
            }

            IQueryable<Contractors_FinancialStatement> t;
            // Skip is applied only for a positive SkipCount; null, zero or negative values skip
            // nothing.
            if (query.SkipCount.HasValue && query.SkipCount.Value > 0)
            {
                t = orderedResult.Skip(query.SkipCount.Value);
            }
            else
            {
                var temp = orderedResult;
                t = temp;
            }

            
            // A null or negative TakeCount returns every remaining row, zero returns an empty
            // in-memory queryable, and a positive value limits the count. For example, SkipCount
            // 20 with TakeCount 10 yields the 21st to 30th rows of the ordered result.
            if (query.TakeCount.HasValue)
            {
                if (query.TakeCount.Value < 0)
                {
                    return t;
                }
                return query.TakeCount.Value == 0 ? Enumerable.Empty<Contractors_FinancialStatement>().AsQueryable() : t.Take(query.TakeCount.Value);
            }
            return t;
        }
    }
}
