/*
 * Filters, sorts and pages stored financial statements from the demo Entity Framework model, and
 * supplies the hooks the base repository calls to find, edit and create entities. ExecuteQuery
 * only composes the query: the optional filters in FinancialStatementQueryParam are joined with
 * AND, then ordering, skip and take are applied, and the caller gets an IQueryable that has not
 * run yet. Find matches a business entity to its stored row through the text form of its
 * identifier, GetBuilder wraps an entity for changes, and GetNewBusinessEntity supplies a blank
 * entity.
 */
using System;
using System.Linq;
using LANBEREL.UnitOfWork.EntityFramework;
using LANBEREL.Services.DAL.FinancialReporting.Repositories;
using LANBEREL.Services.DAL.FinancialReporting.Entities;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;
using LANBEREL.Services.DAL.FinancialReporting;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.DAL.ImplementationDemo.Repositories
{
    /// <summary>
    /// Репозиторий финансовой отчетности
    /// </summary>
    internal class FinancialStatementRepository :
        BaseEFQObjRepository<FinancialReporting.Entities.IFinancialStatement, LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel.FinancialStatement, LANBEREL.Services.DAL.FinancialReporting.IFinancialStatementBuilder, ContractorsCheckDemoDBEntities, FinancialStatementQueryParam>,
        IFinancialStatementRepository
    {
        /// <summary>
        /// Конструктор репозитория финансовой отчетности
        /// </summary>
        /// <param name="mapperGenerator">Генератор маппера</param>
        public FinancialStatementRepository(Func<ContractorsCheckDemoDBEntities, IRepositoryMapper<FinancialReporting.Entities.IFinancialStatement, LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel.FinancialStatement>> mapperGenerator): base(mapperGenerator) { }

        #region IQueryObjectRepository members
        /// <summary>
        /// Вынолняем запрос к БД
        /// </summary>
        /// <param name="context"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        protected override IQueryable<EntityDataModel.FinancialStatement> ExecuteQuery(LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel.ContractorsCheckDemoDBEntities context, FinancialStatementQueryParam query)
        {
            IQueryable<EntityDataModel.FinancialStatement> q = context.FinancialStatements.AsQueryable();
            // A null bound adds no filter, and both bounds are inclusive, so FromDate equal to
            // ToDate keeps only rows with exactly that CreationDate value.
            if (query.FromDate.HasValue) q = q.Where(c => c.CreationDate >= query.FromDate.Value);
            if (query.ToDate.HasValue) q = q.Where(c => c.CreationDate <= query.ToDate.Value);
            // A null, empty or whitespace INN or name adds no filter. The INN must match exactly,
            // while the name matches any substring of CompanyName.
            if (!query.Inn.IsNullEmptyOrWhiteSpace()) q = q.Where(c => c.Inn == query.Inn);
            if (!query.Name.IsNullEmptyOrWhiteSpace()) q = q.Where(c => c.CompanyName.Contains(query.Name));
            // True keeps statements with no linked contracting party, and false keeps only
            // statements that have one.
            if (query.WithoutContractor.HasValue) q = q.Where(c => (c.Edo_ContractingParty == null) == query.WithoutContractor.Value);
            // FormatType is stored as an int, so the enum is cast before the comparison.
            if (query.FormatType.HasValue) q = q.Where(c => c.FormatType == ((int)query.FormatType)); 
            if (query.ContractorIdentifier.HasValue)
            {
                // The identifier is turned into text before the lambda, so the query compares the
                // string column against a plain string value.
                var identifier = query.ContractorIdentifier.ToString();
                q = q.Where(c => c.Edo_ContractingParty.Identifier == identifier);
            }
            // Identifier is the starting order so that skip and take run over a defined order even
            // when no sort key is requested.
            var orderedQuery = q.OrderBy(x => x.Identifier);
            // With UseThenBy, the first requested key takes over as primary sort through OrderBy,
            // each later key is added with ThenBy, and Identifier is appended last as a
            // tiebreaker. For example, OrderByInn Desc with OrderByFormatType Asc sorts by INN
            // descending, then format type ascending, then Identifier.
            if (query.UseThenBy)
            {
                if (query.OrderByCreationDate.HasValue) orderedQuery = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.CreationDate) : orderedQuery.OrderByDescending(x => x.CreationDate);
                if (query.OrderByInn.HasValue) orderedQuery = query.OrderByCreationDate.HasValue ? (query.OrderByInn.Value == OrderBy.Asc ? orderedQuery.ThenBy(x => x.Inn) : orderedQuery.ThenByDescending(x => x.Inn)) : (query.OrderByInn.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.Inn) : orderedQuery.OrderByDescending(x => x.Inn));
                if (query.OrderByFormatType.HasValue) orderedQuery = (query.OrderByCreationDate.HasValue || query.OrderByInn.HasValue) ? (query.OrderByFormatType.Value == OrderBy.Asc ? orderedQuery.ThenBy(x => x.FormatType) : orderedQuery.ThenByDescending(x => x.FormatType)) : (query.OrderByFormatType.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.FormatType) : orderedQuery.OrderByDescending(x => x.FormatType));
                orderedQuery = orderedQuery.ThenBy(x => x.Identifier);
            }
            else
            {
                // Without UseThenBy, each requested key calls OrderBy again. A later key in the
                // sequence creation date, INN, format type therefore starts a new primary sort,
                // and no Identifier tiebreaker is added.
                if (query.OrderByCreationDate.HasValue) orderedQuery = query.OrderByCreationDate.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.CreationDate) : orderedQuery.OrderByDescending(x => x.CreationDate);
                if (query.OrderByInn.HasValue) orderedQuery = query.OrderByInn.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.Inn) : orderedQuery.OrderByDescending(x => x.Inn);
                if (query.OrderByFormatType.HasValue) orderedQuery = query.OrderByFormatType.Value == OrderBy.Asc ? orderedQuery.OrderBy(x => x.FormatType) : orderedQuery.OrderByDescending(x => x.FormatType);
            }

            // Only a positive SkipCount skips rows, so null, zero or negative values leave the
            // query as is. For example, SkipCount 20 with TakeCount 10 gives rows 21 to 30.
            var orderedSkipedQuery = query.SkipCount.HasValue && query.SkipCount.Value > 0 ? orderedQuery.Skip(query.SkipCount.Value) : orderedQuery;
            var orderedSkipedTakedQuery = orderedSkipedQuery;
            if (query.TakeCount.HasValue)
            {
                if (query.TakeCount.Value >= 0)
                {
                    // TakeCount 0 returns an in-memory empty query instead of a Take(0). A
                    // negative or null TakeCount applies no limit.
                    orderedSkipedTakedQuery = query.TakeCount.Value == 0 ? Enumerable.Empty<EntityDataModel.FinancialStatement>().AsQueryable() : orderedSkipedQuery.Take(query.TakeCount.Value);
                }
            }
            return orderedSkipedTakedQuery;
        }

        #endregion

        #region IRepository members

        /// <summary>
        /// Выборка документа по сущности
        /// </summary>
        /// <param name="bEntity">Сущность</param>
        /// <returns></returns>
        protected override EntityDataModel.FinancialStatement Find(FinancialReporting.Entities.IFinancialStatement bEntity)
        {
            // The stored Identifier column is text, so the entity's identifier is converted to its
            // string form for the lookup against the base class Table.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        /// <summary>
        /// Получить билдер для изменении сущности
        /// </summary>
        /// <param name="entity">Сущность</param>
        /// <returns></returns>
        protected override IFinancialStatementBuilder GetBuilder(FinancialReporting.Entities.IFinancialStatement entity)
        {
            return new FinancialStatementBuilder(entity);
        }

        /// <summary>
        /// Получить новую сущность
        /// </summary>
        /// <returns></returns>
        protected override FinancialReporting.Entities.IFinancialStatement GetNewBusinessEntity()
        {
            // Builds a blank proxy entity whose content-stream callback does nothing.
            return new FinancialReporting.Entities.ProxyFinancialStatementEntity(contentStream => { });
        }

        /// <summary>
        /// Выполнить действия при удалении
        /// </summary>
        /// <param name="entity">Сущность</param>
        protected override void AdditionalActionsWhenDeleting(FinancialReporting.Entities.IFinancialStatement entity)
        {}

        #endregion
    }
}
