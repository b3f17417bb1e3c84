/*
 * Provides lookup, delete and query behaviour for ordered statements on top of a generic
 * Linq-to-SQL repository base, which receives a factory that builds a mapper for a given data
 * context. Entities are matched by their Guid identifier stored as text. Deletion also removes the
 * linked Egrul_Stores row. ExecuteQuery turns a DocumentQueryParam into a filtered, sorted and
 * paged IQueryable.
 */
using System;
using System.Linq;
using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.DAL.EGRUL.Repositories;
using LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.DAL.Repositories;
using DataContext = LANBEREL.Services.DAL.Implementation.Content.DataContext.ContractorsCheckDataContext;
using DbEntity = LANBEREL.Services.DAL.Implementation.Content.DataContext.Egrul_OrderedStatement;
using LANBEREL.Utility.Extensions;
using LANBEREL.Services.DAL.EGRUL;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository;

namespace LANBEREL.Services.DAL.Implementation.EGRUL.Repositories
{
    internal class OrderedStatementRepository : BaseLTSqlQObjRepository<IOrderedStatement, DbEntity, IOrderedStatementBuilder, DataContext, DocumentQueryParam>, IOrderedStatementRepository
    {
        /// <summary>
        /// Both constructors pass the mapper factory to the base; the second also hands over an
        /// explicit data context.
        /// </summary>
        public OrderedStatementRepository(Func<DataContext, IRepositoryMapper<IOrderedStatement, DbEntity>> mapperGenerator)
            : base(mapperGenerator)
        { }

        public OrderedStatementRepository(Func<DataContext, IRepositoryMapper<IOrderedStatement, DbEntity>> mapperGenerator, DataContext context)
            : base(mapperGenerator, context)
        { }

        protected override IOrderedStatement GetNewBusinessEntity()
        {
            return new OrderedStatementEntity();
        }

        /// <summary>
        /// Queues removal of the Egrul_Stores row referenced by the statement's StoreID; if either
        /// the statement or that store row is not found, nothing more is queued.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IOrderedStatement entity)
        {
            DbEntity deletedStatement =
                DataContext.Egrul_OrderedStatements.FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());
            if (deletedStatement.IsNull()) return;
            Egrul_Store store =
                DataContext.Egrul_Stores.FirstOrDefault(s => s.ID == deletedStatement.StoreID);
            if (store.IsNotNull())
                DataContext.Egrul_Stores.DeleteOnSubmit(store);
        }

        protected override IOrderedStatementBuilder GetBuilder(IOrderedStatement entity)
        {
            return new OrderedStatementBuilder(entity);
        }

        protected override IOrderedStatement ConfigureBeforeReturn(IOrderedStatement bEntity)
        {
            return base.ConfigureBeforeReturn(bEntity);
        }

        protected override DbEntity Find(IOrderedStatement bEntity)
        {
            // The key is compared in string form because the column holds the identifier as text;
            // null comes back when no row matches.
            string entityKeyString = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == entityKeyString);
        }

        /// <summary>
        /// Each supplied filter narrows the query further, so filters combine with AND; absent
        /// values and blank strings are skipped.
        /// </summary>
        protected override IQueryable<DbEntity> ExecuteQuery(DataContext context, DocumentQueryParam query)
        {
            IQueryable<DbEntity> selectQuery = context.Egrul_OrderedStatements.AsQueryable();
            if (query.FromDate.HasValue)
                selectQuery = selectQuery.Where(c => c.CreationDate >= query.FromDate.Value);
            if (query.ToDate.HasValue)
                selectQuery = selectQuery.Where(c => c.CreationDate <= query.ToDate.Value);
            // Inn, Name and Ogrn are substring matches, not exact ones.
            if (!query.Inn.IsNullEmptyOrWhiteSpace())
                selectQuery = selectQuery.Where(c => c.Inn.Contains(query.Inn));
            if (!query.Name.IsNullEmptyOrWhiteSpace())
                selectQuery = selectQuery.Where(c => c.CompanyName.Contains(query.Name));
            // WithoutContractor true keeps only rows without a ContractorID, false keeps only rows
            // with one.
            if (query.WithoutContractor.HasValue)
                selectQuery = selectQuery.Where(c => (c.ContractorID != null) == !query.WithoutContractor.Value);
            if (query.ContractorIdentifier.HasValue)
                selectQuery = selectQuery.Where(c => c.Edo_ContractingParty.Identifier == query.ContractorIdentifier.ToString());
            if (!query.Ogrn.IsNullEmptyOrWhiteSpace())
                selectQuery = selectQuery.Where(c => c.Ogrn.Contains(query.Ogrn));
            if (query.Identifier.HasValue)
                selectQuery = selectQuery.Where(c => c.Identifier == query.Identifier.Value.ToString());

            // Identifier ordering is always applied; when a creation date order is requested, the
            // later OrderBy call makes creation date the primary sort key.
            var orderedQuery = selectQuery.OrderBy(x => x.Identifier);
            if (query.OrderByCreationDate.HasValue)
            {
                orderedQuery = query.OrderByCreationDate.Value == OrderBy.Asc
                    ? orderedQuery.OrderBy(x => x.CreationDate)
                    : orderedQuery.OrderByDescending(x => x.CreationDate);
            }

            // Only a positive SkipCount skips rows; zero, negative or absent counts skip nothing.
            var queryWithSkip = query.SkipCount.HasValue && query.SkipCount.Value > 0
                ? orderedQuery.Skip(query.SkipCount.Value)
                : orderedQuery;

            IQueryable<DbEntity> result = queryWithSkip;
            // For example SkipCount 20 and TakeCount 10 return the 21st to 30th rows; an absent or
            // negative TakeCount returns every remaining row, and zero returns an in-memory empty
            // query that never reaches the database.
            if (query.TakeCount.HasValue)
            {
                if (query.TakeCount.Value < 0)
                {
                    result = queryWithSkip; // do not take
                }
                else
                {
                    result = query.TakeCount.Value == 0
                                 ? Enumerable.Empty<DbEntity>().AsQueryable()
                                 : queryWithSkip.Take(query.TakeCount.Value);
                }
            }
            return result;
        }
    }
}
