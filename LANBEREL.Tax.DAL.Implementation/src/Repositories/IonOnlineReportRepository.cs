/*
 * Reads and changes IonOnlineReport rows through LINQ to SQL on a TaxDataContext, on top of a
 * generic query-object repository base. ExecuteQuery turns a TaxIonOnlineQueryParam into a
 * filtered, ordered and paged query. SetViewed renders that same query to SQL with its parameters
 * and wraps it in one UPDATE that marks the matching rows viewed. Deleting a report also queues
 * deletion of its Store row. Find looks rows up by their string Identifier.
 */
namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Data.Linq.SqlClient;
    using LANBEREL.Tax.DAL.Builders;
    using Content.DataContext;
    using Entities;
    using LANBEREL.Tax.DAL.Repositories;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.UnitOfWork;
    using LANBEREL.UnitOfWork.Linq2Sql;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions.ExpressionExtensions;

    internal class IonOnlineReportRepository :
        BaseLTSqlQObjRepository<IIonOnlineReport, IonOnlineReport, IIonOnlineReportBuilder, TaxDataContext, TaxIonOnlineQueryParam>,
        IIonOnlineReportRepository
    {
        public IonOnlineReportRepository(Func<TaxDataContext, IRepositoryMapper<IIonOnlineReport, IonOnlineReport>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public IonOnlineReportRepository(Func<TaxDataContext, IRepositoryMapper<IIonOnlineReport, IonOnlineReport>> mapperGenerator, TaxDataContext context)
            : base(mapperGenerator, context)
        {
        }

        public IonOnlineReportRepository(GetMapperDelegate<TaxDataContext, IIonOnlineReport, IonOnlineReport> getMapperDelegate)
            : base(getMapperDelegate)
        {
        }

        public IonOnlineReportRepository(GetMapperDelegate<TaxDataContext, IIonOnlineReport, IonOnlineReport> getMapperDelegate, TaxDataContext context)
            : base(getMapperDelegate, context)
        {
        }

        public void SetViewed(TaxIonOnlineQueryParam query)
        {
            // The query is built on this.DataContext so that the SQL text and the parameters taken
            // from GetCommand describe one command.
            var exContext = this.ExecuteQuery(this.DataContext, query);
            var paramValues = DataContext.GetCommand(exContext).Parameters;
            List<object> values = new List<object>();

            // Parameter values are copied in the command's order and passed back to ExecuteCommand
            // with the rewritten SQL.
            foreach (var param in paramValues)
            {
                values.Add(((System.Data.SqlClient.SqlParameter)param).Value);
            }

            var update = exContext.ToString();

            // The whole generated SQL becomes a derived table whose IDs the UPDATE matches, so
            // its filters and any TOP or row-number paging still limit which rows are updated.
            int exInd = update.LastIndexOf("ORDER BY");

            // A query that starts with SELECT TOP may keep its ORDER BY inside the derived table.
            if (exInd > -1 && !update.StartsWith("SELECT TOP"))
            {
                // SQL Server rejects ORDER BY in a derived table without TOP, so the trailing
                // ordering appended by ExecuteQuery is removed.
                update = update.Substring(0, exInd);
            }

            update = "UPDATE t0 SET t0.Viewed = 1 FROM [dbo].[Tax_IonOnlineReport] AS [t0] WHERE [t0].[ID] IN (SELECT [q].[ID] FROM (" + update + ") AS [q])";

            // All matching rows are updated in one statement on the server, without loading
            // entities.
            this.DataContext.ExecuteCommand(update, values.ToArray());
        }

        protected override void AdditionalActionsWhenDeleting(IIonOnlineReport entity)
        {
            // Identifier is stored as a string, so the entity's identifier is converted with
            // ToString before comparing. If no report row is found, nothing else is deleted.
            var deletedReport = this.DataContext.IonOnlineReports
                .FirstOrDefault(d => d.Identifier == entity.Identifier.ToString());

            if (deletedReport == null)
            {
                return;
            }

            var deletedStore = this.DataContext.Stores
                .FirstOrDefault(s => s.ID == deletedReport.StoreID);

            if (deletedStore != null)
            {
                // DeleteOnSubmit only queues the deletion, so the store is removed in the same
                // SubmitChanges as the report.
                this.DataContext.Stores.DeleteOnSubmit(deletedStore);
            }
        }

        protected override IIonOnlineReportBuilder GetBuilder(IIonOnlineReport entity)
        {
            return new IonOnlineReportBuilder(entity);
        }

        protected override IIonOnlineReport GetNewBusinessEntity()
        {
            return new IonOnlineReportEntity();
        }

        protected override IQueryable<IonOnlineReport> ExecuteQuery(TaxDataContext context, TaxIonOnlineQueryParam query)
        {
            var ieResult = context.IonOnlineReports.AsQueryable(); 
                
            // A null list means no connection filter is applied.
            if (query.RelatedConnectionsIdentifiers != null)
            {
                var onlineIdsExpression = ExpressionExtensions.BuildContainsExpression<IonOnlineReport, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);

                ieResult = ieResult.Where(onlineIdsExpression);
            }

            if (query.Viewed.HasValue)
            {
                // Rows are kept only when Viewed equals the requested value.
                ieResult = ieResult.Where(d => d.Viewed == query.Viewed);
            }

            // Default order
            var resultOrder = ieResult.OrderBy(x => x.ID);

            // Order with queryParam
            if (query.OrderByCreationDate.HasValue)
            {
                // ThenBy keeps ID as the first sort key and adds CreationDate in the requested
                // direction.
                resultOrder = query.OrderByCreationDate.Value == OrderBy.Asc 
                    ? resultOrder.ThenBy(x => x.CreationDate) 
                    : resultOrder.ThenByDescending(x => x.CreationDate);
            }

            // Rows are skipped only for a positive count; null, zero or negative leaves the query
            // unchanged.
            var skipOrder = query.SkipCount.HasValue && query.SkipCount.Value > 0
                    ? resultOrder.Skip(query.SkipCount.Value)
                    : resultOrder;

            var result = skipOrder;

            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
            {
                // A TakeCount of 0 yields an empty in-memory queryable, and a negative count is
                // ignored. For example, SkipCount 20 with TakeCount 10 returns the 21st to 30th
                // rows in ID order.
                result = query.TakeCount.Value == 0
                    ? Enumerable.Empty<IonOnlineReport>().AsQueryable()
                    : result.Take(query.TakeCount.Value);
            }

            return result;
        }

        protected override IonOnlineReport Find(IIonOnlineReport bEntity)
        {
            // The key is made a string to match the stored Identifier column.
            string key = bEntity.Identifier.ToString();

            return Table.FirstOrDefault(e => e.Identifier == key);
        }
    }
}
