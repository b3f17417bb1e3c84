/*
 * Repository for disability sheets, built on a generic LINQ to SQL base class. It supplies the
 * builder, the factory for new entities, a lookup by identifier and the query logic.
 * GetDisabiltySheets turns DisabiltySheetQueryParam into a chain of Where filters joined by AND,
 * skipping each parameter that is null or empty. It then applies an optional ordering by ID and
 * Skip/Take paging. Deletion adds no steps beyond the base class.
 */
namespace LANBEREL.Pribevio.DAL.Implementation.Content.Repositories
{
    using System;
    using System.Linq;

    using LANBEREL.Pribevio.DAL.Builders;
    using LANBEREL.Pribevio.DAL.Builders.Implementations;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
    using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
    using LANBEREL.Pribevio.DAL.Repositories;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.Repository.Enums;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions.ExpressionExtensions;
    using LANBEREL.Utility.Extensions.StringExtensions;

    /// <summary>
    /// Реализация репозитория для исторических данных больничных листов
    /// </summary>
    internal class DisabiltySheetRepository :
        BaseLTSqlQObjRepository<IDisabiltySheet, DataContext.DisabiltySheet, IDisabiltySheetBuilder, PribevioDataContext, DisabiltySheetQueryParam>, IDisabiltySheetRepository
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DisabiltySheetRepository"/>
        /// </summary>
        /// <param name="mapperGenerator">Генератор мапперов</param>
        public DisabiltySheetRepository(Func<PribevioDataContext, IRepositoryMapper<IDisabiltySheet, DataContext.DisabiltySheet>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DisabiltySheetRepository"/>
        /// </summary>
        /// <param name="mapperGenerator">Генератор мапперов</param>
        /// <param name="context">Контекст</param>
        public DisabiltySheetRepository(Func<PribevioDataContext, IRepositoryMapper<IDisabiltySheet, DataContext.DisabiltySheet>> mapperGenerator, PribevioDataContext context)
            : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="context">Контекст</param>
        /// <param name="query">Параметры запроса</param>
        /// <returns>Список найденных сущностей</returns>
        protected override IQueryable<DataContext.DisabiltySheet> ExecuteQuery(PribevioDataContext context, DisabiltySheetQueryParam query)
        {
            // All querying goes through GetDisabiltySheets.
            return this.GetDisabiltySheets(context, query);
        }

        /// <summary>
        /// Deletion does no extra work beyond what the base class does.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDisabiltySheet entity)
        {
        }

        /// <summary>
        /// Получить экземпляр сбулдера сущности
        /// </summary>
        /// <param name="entity">Сущность над которой требуется выполнить операцию</param>
        /// <returns>Экземпляр строителя сущности</returns>
        protected override IDisabiltySheetBuilder GetBuilder(IDisabiltySheet entity)
        {
            return new DisabiltySheetBuilder(entity);
        }

        protected override IDisabiltySheet GetNewBusinessEntity()
        {
            // New sheets are plain DisabiltySheetEntity objects, unlike the proxy the mapper
            // returns for loaded rows.
            return new DisabiltySheetEntity();
        }

        /// <summary>
        /// Получить сущность по бизнес объекту
        /// </summary>
        /// <param name="bEntity">Бизнес объект</param>
        /// <returns>Объект хранения</returns>
        protected override DataContext.DisabiltySheet Find(IDisabiltySheet bEntity)
        {
            // Identifier is stored as text. The key is computed outside the lambda, so the query
            // compares against a fixed string.
            var key = bEntity.Identifier.ToString();
            return this.Table.FirstOrDefault(e => e.Identifier == key);
        }

        private IQueryable<DataContext.DisabiltySheet> GetDisabiltySheets(PribevioDataContext context, DisabiltySheetQueryParam query)
        {
            // Each active filter narrows the previous query, so all conditions must hold together.
            var sheets = context.DisabiltySheets.AsQueryable();

            // A non-null list keeps only sheets whose store's connection identifier appears among
            // the listed connections' GUID strings.
            if (query.RelatedConnections != null)
            {
                var identifiers = query.RelatedConnections.Select(c => c.Identifier.ToString());
                var containsexpression = ExpressionExtensions.BuildContainsExpression<DataContext.DisabiltySheet, string>(e => e.Store.Connection.Identifier, identifiers);
                sheets = sheets.Where(containsexpression);
            }

            if (query.Identifier != null)
            {
                sheets = sheets.Where(c => c.Identifier == query.Identifier);
            }

            // The name filters use Contains, which is a substring match; for example, "Иван" also
            // matches "Иванов". SNILS and Number below must match exactly.
            if (!query.SecondName.IsNullEmpty())
            {
                sheets = sheets.Where(c => c.SecondName.Contains(query.SecondName));
            }

            if (!query.FirstName.IsNullEmpty())
            {
                sheets = sheets.Where(c => c.FirstName.Contains(query.FirstName));
            }

            if (!query.Patronymic.IsNullEmpty())
            {
                sheets = sheets.Where(c => c.Patronymic.Contains(query.Patronymic));
            }

            if (!query.WorkerSnils.IsNullEmpty())
            {
                sheets = sheets.Where(c => c.SNILS == query.WorkerSnils);
            }

            if (!query.Number.IsNullEmpty())
            {
                sheets = sheets.Where(c => c.Number == query.Number);
            }

            // States are cast to long so the helper's element type matches the value compared with
            // the State column.
            if (query.State != null)
            {
                var containsexpression = ExpressionExtensions.BuildContainsExpression<DataContext.DisabiltySheet, long>(e => e.State, query.State.Select(s => (long)s));
                sheets = sheets.Where(containsexpression);
            }

            // All four date bounds are inclusive. The start bound is checked against StartDate and
            // the end bound against EndDate, so only periods lying wholly inside the window pass.
            if (query.IssueAfterDate.HasValue)
            {
                sheets = sheets.Where(d => d.IssueDate >= query.IssueAfterDate);
            }

            if (query.IssueBeforeDate.HasValue)
            {
                sheets = sheets.Where(d => d.IssueDate <= query.IssueBeforeDate);
            }

            if (query.AfterDateDisabilty.HasValue)
            {
                sheets = sheets.Where(d => d.StartDate >= query.AfterDateDisabilty);
            }

            if (query.BeforeDateDisabilty.HasValue)
            {
                sheets = sheets.Where(d => d.EndDate <= query.BeforeDateDisabilty);
            }

            // Without OrderByID no ordering is applied, and the pages from Skip/Take below have no
            // defined order.
            if (query.OrderByID.HasValue)
            {
                sheets = query.OrderByID.Value == OrderBy.Asc ?
                sheets.OrderBy(x => x.ID) : sheets.OrderByDescending(x => x.ID);
            }

            // Skip is applied only for positive values; zero, negative or missing counts leave the
            // query unchanged.
            var queryableResult = query.SkipCount.HasValue && query.SkipCount.Value > 0 ? sheets.Skip(query.SkipCount.Value) : sheets;

            // A negative TakeCount is ignored. For example, SkipCount 20 with TakeCount 10 and
            // ascending order returns the 21st to 30th sheets by ID.
            if (query.TakeCount != null && query.TakeCount.Value >= 0)
            {
                // A TakeCount of 0 returns an empty in-memory queryable instead of calling
                // Take(0).
                queryableResult = query.TakeCount.Value == 0 ? Enumerable.Empty<DataContext.DisabiltySheet>().AsQueryable() : queryableResult.Take(query.TakeCount.Value);
            }

           return queryableResult;
        }
    }
}
