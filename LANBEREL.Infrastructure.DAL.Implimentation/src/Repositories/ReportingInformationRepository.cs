/*
 * Reads reporting records for the current Windows user's SID through a data-context call, narrows
 * them with filters from ReportingInformationQueryParam and maps each storage row to
 * IReportingInformation. ExecuteQuery builds the filtered, ordered and paged LINQ query. Query and
 * QueryCount do not enumerate that query directly: they take the SQL command LINQ to SQL generates
 * for it, rewrite the text and run it as raw SQL with the same parameter values. When the company
 * filter is longer than the batch size, Query fetches rows per slice of companies and sorts and
 * pages the merged rows in memory, while QueryCount adds up the count of each slice.
 * GetCompaniesWithNotViewed reuses the same query to list companies that have unviewed records.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    /// <summary>
    /// Репозиторий списка обращений/информации
    /// </summary>
    internal class ReportingInformationRepository:
        BaseLTSqlQObjRepositoryReadonly<IReportingInformation, GetReportingInformationResult, InfrastructureDataContext, ReportingInformationQueryParam>,
        IReportingInformationRepository
    {
        /// <summary>
        /// Инициализирует новый экземпляр <see cref="ReportingInformationRepository"/> класса без переданного контекста данных.
        /// Создание контекста данных отдано на откуп внутренним свойствам класса.
        /// </summary>
        /// <param name="mapperGenerator">Метод создания преобразователя объекта</param>
        public ReportingInformationRepository(Func<InfrastructureDataContext, IRepositoryMapper<IReportingInformation, GetReportingInformationResult>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="ReportingInformationRepository"/> класса с указанным контекстом данных.
        /// </summary>
        /// <param name="mapperGenerator">Метод создания преобразователя объекта</param>
        /// <param name="context">Контекст данных</param>
        public ReportingInformationRepository
            (Func<InfrastructureDataContext, IRepositoryMapper<IReportingInformation, GetReportingInformationResult>> mapperGenerator, InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Метод получения компаний, по которым есть неотработанные запросы.
        /// </summary>
        /// <returns>Список идентификационных номеров компаний</returns>
        public List<string> GetCompaniesWithNotViewed()
        {
            // Unviewed rows are selected from every status except Draft and every module except
            // ContractorsCheck.
            var res = ExecuteQuery(DataContext, new ReportingInformationQueryParam
            {
                Viewed = false,
                Statuses = Enum.GetValues(typeof (StatementStatus)).Cast<StatementStatus>().Where(s => s != StatementStatus.Dirty).ToList()
                , ForModules = Enum.GetValues(typeof(ModuleType)).Cast<ModuleType>().Where(s => s != ModuleType.ContractorsCheck).ToList()
            });
            // Grouping by CompanyIdentifier and keeping only the keys yields each company once,
            // however many unviewed records it has.
            return res.GroupBy(r => r.CompanyIdentifier).Select(r => r.Key).ToList();
        }

        /// <summary>
        /// Метод получения списка обращений/информации
        /// </summary>
        /// <param name="query">Параметры запроса</param>
        /// <returns>Список обращений/информации</returns>
        public override IEnumerable<IReportingInformation> Query(ReportingInformationQueryParam query)
        {
            const int optimalCount = 2000; //2000 - т.к. есть пример 2700 компаний. Замерял для 10к компаний при 3400 запросы начинают выполняться не очень, дальнейшее увеличение свыше бесполезно
            // Batching is used only when more than optimalCount companies are given; a shorter
            // list, or no company filter at all, takes the single-query path at the end of the
            // method.
            if (query.ForCompanies != null && query.ForCompanies.Count > optimalCount)
            {
                var ret = new List<IReportingInformation>();
                var skip = 0;
                // The merged rows are paged in memory below, so each batch is read from its start
                // up to the last row the page needs.
                var batchQuery = query;
                batchQuery.SkipCount = null;
                if (query.SkipCount.HasValue && query.SkipCount.Value > 0 && query.TakeCount.HasValue && query.TakeCount.Value > 0)
                    batchQuery.TakeCount = query.SkipCount.Value + query.TakeCount.Value;
                do
                {
                    // The new instance is replaced by batchQuery on the next line, so each pass
                    // works with the batch parameters and then sets its own slice of companies.
                    var queryParam = new ReportingInformationQueryParam();
                    queryParam = batchQuery;
                    if (query.ForCompanies != null)
                    {
                        // Each slice starts at offset skip and holds at most optimalCount
                        // companies. skip grows by the slice size, and the loop ends once it
                        // reaches the length of the company list.
                        queryParam.ForCompanies = query.ForCompanies.Skip(skip).Take(optimalCount).ToList();
                        skip += queryParam.ForCompanies.Count();
                    }
                    var res = ExecuteQuery(DataContext, queryParam);
                    // GetCommand gives the SQL text and parameters LINQ to SQL would run for this
                    // query. The text is rewritten and then executed directly, with the parameter
                    // values passed in command order.
                    var cmd = DataContext.GetCommand(res);
                    cmd.CommandText = GetOptimizedCommandText(cmd.CommandText);
                    var resOpt = DataContext.ExecuteQuery<GetReportingInformationResult>(cmd.CommandText, cmd.Parameters.Cast<DbParameter>().Select(p => p.Value).ToArray());
                    // Each materialized storage row is converted by the mapper, and the rows of
                    // every batch are appended to ret before sorting.
                    var mapper = GetMapper();
                    ret.AddRange(resOpt.Select(s =>mapper.MapStorageToBusines(s)).ToArray());
                } while (skip != 0 && skip < query.ForCompanies.Count());
                // Ordering has to be repeated here because each batch is sorted only within
                // itself. Sorting the merged list by CreationDate gives the order a single query
                // would have produced.
                if (query.OrderByCreationDate.HasValue)
                    ret = query.OrderByCreationDate.Value == OrderBy.Asc
                        ? ret.OrderBy(x => x.CreationDate).ToList()
                        : ret.OrderByDescending(x => x.CreationDate).ToList();
                // This mirrors the SQL-side paging in ExecuteQuery. Skip applies only when
                // positive. A take of 0 returns an empty list, a negative take returns everything
                // after the skip, and a null take means no limit.
                IEnumerable<IReportingInformation> paged = (query.SkipCount.HasValue && query.SkipCount.Value > 0) ? ret.Skip(query.SkipCount.Value) : ret;
                if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
                    paged = query.TakeCount.Value != 0
                        ? paged.Take(query.TakeCount.Value)
                        : new List<IReportingInformation>();
                return paged;
            }
            // Single-pass path: one query, one rewritten command, one mapped array.
            var result = ExecuteQuery(DataContext, query);
            var command = DataContext.GetCommand(result);
            command.CommandText = GetOptimizedCommandText(command.CommandText);
            var optimizedResult = DataContext.ExecuteQuery<GetReportingInformationResult>(command.CommandText, command.Parameters.Cast<DbParameter>().Select(p => p.Value).ToArray());
            var storageMapper = GetMapper();
            return optimizedResult.Select(s => storageMapper.MapStorageToBusines(s)).ToArray();
        }

        /// <summary>
        /// Counts matching records by wrapping each generated query in SELECT COUNT(*). When there
        /// are companies, it runs one count per slice of at most optimalCount companies and adds
        /// the results.
        /// </summary>
        public override long QueryCount(ReportingInformationQueryParam query)
        {
            // Ordering is cleared because SQL Server rejects ORDER BY inside a derived table
            // unless TOP is also present, and the count does not depend on order.
            query.OrderByCreationDate = null;
            var retCount = 0;
            const int optimalCount = 2000; //2000 - т.к. есть пример 2700 компаний. Замерял для 10к компаний при 3400 запросы начинают выполняться не очень, дальнейшее увеличение свыше бесполезно
            var skip = 0;
            do
            {
                var queryParam = new ReportingInformationQueryParam();
                queryParam = query;
                // With no company filter, skip stays 0, so the while condition ends the loop after
                // a single pass.
                if (query.ForCompanies != null)
                {
                    queryParam.ForCompanies = query.ForCompanies.Skip(skip).Take(optimalCount).ToList();
                    skip += queryParam.ForCompanies.Count();
                }
                var result = ExecuteQuery(DataContext, queryParam);
                var cmd = DataContext.GetCommand(result);
                // The generated SELECT becomes a derived table named res. OPTION (RECOMPILE) makes
                // SQL Server build a fresh plan for each run, based on the actual parameter
                // values.
                cmd.CommandText = String.Format("select count(*) from ({0}) as res OPTION (RECOMPILE)", cmd.CommandText);
                // Each count query returns exactly one row, and Single would throw otherwise. The
                // per-slice counts are summed into retCount.
                retCount += DataContext.ExecuteQuery<int>(cmd.CommandText,
                    cmd.Parameters.Cast<DbParameter>().Select(p => p.Value).ToArray()).Single();
            } while (skip != 0 && skip < query.ForCompanies.Count());
            return retCount;
        }

        /// <summary>
        /// Метод выполнения запроса к БД по получению списка заявлений.
        /// </summary>
        /// <param name="context">Контекст работы с БД</param>
        /// <param name="query">Параметры запроса</param>
        /// <returns>Результат выполнения запроса</returns>
        protected override IQueryable<GetReportingInformationResult> ExecuteQuery(InfrastructureDataContext context, ReportingInformationQueryParam query)
        {
            //Если стоит признак, что запрос выполнить не надо - выдаем пустой результат
            if (query.NoExecuteQuery.HasValue && query.NoExecuteQuery.Value)
                return Enumerable.Empty<GetReportingInformationResult>().AsQueryable();

            // The current process identity's SID, in its string form, is passed to the
            // data-context call, so the base rows are already limited by that identity before any
            // filter below is applied. A null or empty filter value adds no condition.
            var res = context.GetReportingInformation(WindowsIdentity.GetCurrent().User.ToString()).AsQueryable();//пока без проблемно
            if (!string.IsNullOrEmpty(query.Identifier))
                res = res.Where(c => c.Identifier == query.Identifier);
            if (query.Identifiers != null)
                res = res.Where(ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, string>(c => c.Identifier, query.Identifiers));
            if (query.IsIncoming != null)
                res = res.Where(c => c.IsIncoming == query.IsIncoming);
            // When any of these flags is set, query.Types must not be null. The predicate starts
            // as false, and each module adds "module equals m and Type is in Types[m]". For
            // example, Types {A:[1,2], B:[5]} keeps module A rows of type 1 or 2 and module B rows
            // of type 5. Rows in PfrCategory also pass. If Types is empty and there is no
            // category, nothing passes.
            if (query.IsIncomingLetters != null || query.IsIncomingMailings != null || (query.IsComplaintAnswer.HasValue && query.IsComplaintAnswer.Value) || (query.IsNotice.HasValue && query.IsNotice.Value))
            {
                Expression<Func<GetReportingInformationResult, bool>> predicate = r => false;
                foreach (var moduleType in query.Types.Keys)
                {
                    Expression<Func<GetReportingInformationResult, bool>> mType = c => c.ModuleType == (int)moduleType;
                    Expression<Func<GetReportingInformationResult, bool>> formsType =
                        ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, int?>(c => c.Type, query.Types[moduleType].Select(v => (int?)v));
                    predicate = predicate.Or(mType.And(formsType));
                }
                if (query.PfrCategory != null)
                    predicate = predicate.Or(c => c.Category == query.PfrCategory);
                res = res.Where(predicate);
            }
            // Statuses must not be null. A status filter is added only when at least one value is
            // non-zero, so an empty list, or a list holding only 0, leaves all statuses in.
            if (query.Statuses.Any(s => s != 0)) //Появился признак "Все" в списке статусов
            {
                var predicate = ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, int?>(c => c.Status, query.Statuses.Select(v => (int?)v));
                res = res.Where(predicate);
            }
            if (query.ForCompanies != null)
            {
                // Company identifiers are compared as strings against CompanyIdentifier.
                var compnies = query.ForCompanies.Select(c => c.Identifier.ToString());
                var predicate = ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, string>(c => c.CompanyIdentifier, compnies);
                res = res.Where(predicate);
            }
            // ForModules must not be null; an empty list means every module.
            if (query.ForModules.Any())
            {
                var predicate = ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, int>(c => c.ModuleType, query.ForModules.Select(v => (int)v));
                res = res.Where(predicate);
            }
            // StartDate and EndDate are both inclusive bounds on CreationDate.
            if (query.StartDate != null)
                res = res.Where(c => c.CreationDate >= query.StartDate);
            if (query.EndDate != null)
                res = res.Where(c => c.CreationDate <= query.EndDate);
            if (query.ReportingPeriod != null)
            {
                var periodCode = query.ReportingPeriod.PeriodCode;
                res = res.Where(c => c.PeriodCode == periodCode);
            }
            if (query.Year != null)
            {
                // Year is compared through its string form, because the Year column is a string.
                var year = query.Year.ToString();
                res = res.Where(c => c.Year == year);
            }
            if (query.Viewed != null)
                res = res.Where(c => c.Viewed == query.Viewed);
            // Dirty records are hidden only when IsShowDirty is explicitly false; null keeps them.
            if (query.IsShowDirty == false)
                res = res.Where(c => c.Status != (int) StatementStatus.Dirty);
            if (query.ExcludedTypes != null && query.ExcludedTypes.Any())
            {
                // The filter starts as true and adds "module differs from m, or Type is not in the
                // list" for each excluded module. A row is dropped only when both its module and
                // its type match an entry. For example, {A:[3]} removes module A rows of type 3
                // and keeps module A rows of other types.
                Expression<Func<GetReportingInformationResult, bool>> exclude = c => true;
                foreach (var exclType in query.ExcludedTypes.Keys)
                {
                    Expression<Func<GetReportingInformationResult, bool>> exclmType = c => c.ModuleType != (int)exclType;
                    Expression<Func<GetReportingInformationResult, bool>> exclformsType =
                        ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, int?>(c => c.Type, query.ExcludedTypes[exclType].Select(v => (int?)v));
                    exclude = exclude.And(exclmType.Or(exclformsType.Not()));
                }
                res = res.Where(exclude);
            }

            if (query.ExcludedPfrCategories != null && query.ExcludedPfrCategories.Any())
            {
                Expression<Func<GetReportingInformationResult, int>> exclCutegory = c => c.Category.Value;
                Expression<Func<GetReportingInformationResult, bool>> withoutCategory = c => c.Category == null;
                Expression<Func<GetReportingInformationResult, bool>> exclCutformsType =
                    ExpressionExtensions.BuildContainsExpression(exclCutegory, query.ExcludedPfrCategories);
                // Rows with no category are kept explicitly. Any other row is kept only if its
                // category is not in ExcludedPfrCategories.
                res = res.Where(withoutCategory.Or(exclCutformsType.Not()));
            }

            if (!String.IsNullOrEmpty(query.Description))
            {
                // The search is case-insensitive on FileName, Description and DepartmentCode,
                // while Knd must equal the lowered text exactly. The Types pairs are then OR-ed
                // in, so a row matching any configured module/type pair passes even without a text
                // match. This block also needs Types to be non-null.
                var descr = query.Description.ToLower();
                Expression<Func<GetReportingInformationResult, bool>> predicate = c => c.FileName.ToLower().Contains(descr) || 
                    c.Description.ToLower().Contains(descr) || c.DepartmentCode.ToLower().Contains(descr) || descr == c.Knd;

                foreach (var moduleType in query.Types.Keys)
                {
                    Expression<Func<GetReportingInformationResult, bool>> mType = c => c.ModuleType == (int)moduleType;
                    Expression<Func<GetReportingInformationResult, bool>> formsType =
                        ExpressionExtensions.BuildContainsExpression<GetReportingInformationResult, int?>(c => c.Type, query.Types[moduleType].Select(v => (int?)v));
                    predicate = predicate.Or(mType.And(formsType));
                }

                res = res.Where(predicate);
            }
            if (!String.IsNullOrEmpty(query.Comment))
                res = res.Where(d => d.Comment != null && d.Comment.ToLower().Contains(query.Comment.ToLower()));
            if (!String.IsNullOrEmpty(query.RegionCode))
                res = res.Where(d =>  d.RegionCode == null || d.RegionCode == query.RegionCode || (query.PfrRegionCode != null && d.RegionCode == query.PfrRegionCode));//во вьюхе так и сделано
            if (!String.IsNullOrEmpty(query.DepartmentCode))
                res = res.Where(r => r.DepartmentCode == query.DepartmentCode);
            if (!String.IsNullOrEmpty(query.UserLogin))
                res = res.Where(d => d.UserLogin != null && d.UserLogin.ToLower().Contains(query.UserLogin.ToLower()));
            if (query.ShowArchived == null || query.ShowArchived == false)
                res = res.Where(c => ((CompanyFlags)c.CompFlag & CompanyFlags.IsArchive) != CompanyFlags.IsArchive);
            if (query.OrderByCreationDate.HasValue)
                res = query.OrderByCreationDate.Value == OrderBy.Asc
                    ? res.OrderBy(x => x.CreationDate)
                    : res.OrderByDescending(x => x.CreationDate);
            // With Take but no Skip, LINQ to SQL emits SELECT TOP (n) … ORDER BY, which
            // GetOptimizedCommandText later rewrites. A positive Skip already produces a
            // ROW_NUMBER query, and the rewrite leaves that as it is.
            var paged = (query.SkipCount.HasValue && query.SkipCount.Value > 0) ? res.Skip(query.SkipCount.Value) : res;
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
                paged = query.TakeCount.Value != 0
                    ? paged.Take(query.TakeCount.Value)
                    : Enumerable.Empty<GetReportingInformationResult>().AsQueryable();
            return paged;
        }

        /// <summary>
        /// Rewrites a TOP (n) … ORDER BY query into a ROW_NUMBER subquery when no ROW_NUMBER is
        /// present yet, and always appends OPTION (RECOMPILE).
        /// </summary>
        private string GetOptimizedCommandText(string sourceSql)
        {
            var ret = sourceSql;
            if (!sourceSql.Contains("ROW_NUMBER") && sourceSql.Contains(@" TOP (") && sourceSql.Contains("ORDER BY"))
            {
                const string newTableName = "[t1]";
                var newSelect = sourceSql.IndexOf("[t0]");
                var fromIndex = sourceSql.IndexOf("FROM ");
                var orderByIndex = sourceSql.IndexOf("ORDER BY");
                // The first parentheses in the text are taken to be those of TOP (…), so topValue
                // is their content, such as a parameter name. The select list runs from the first
                // [t0] up to FROM, and the FROM part runs up to ORDER BY.
                var topIndex = sourceSql.IndexOf("(");
                var topIndexEnd = sourceSql.IndexOf(")");
                var topValue = sourceSql.Substring(topIndex + 1, topIndexEnd - topIndex - 1);
                var selectFields = sourceSql.Substring(newSelect, fromIndex - newSelect);
                var fromFields = sourceSql.Substring(fromIndex, orderByIndex - fromIndex);
                var orderFields = sourceSql.Substring(orderByIndex);

                // For example, SELECT TOP (@p1) [t0].[A] FROM X AS [t0] ORDER BY [t0].[C] becomes
                // SELECT [t1].[A] FROM (SELECT ROW_NUMBER() OVER (ORDER BY [t0].[C]) AS
                // [ROW_NUMBER], [t0].[A] FROM X AS [t0] ) AS [t1] WHERE [t1].[ROW_NUMBER] BETWEEN
                // 0 AND @p1 ORDER BY [t1].[ROW_NUMBER]. Row numbers start at 1, so this keeps the
                // first @p1 rows in the original order.
                ret = String.Format("SELECT {0} FROM (", selectFields.Replace("[t0]", newTableName)) +
                      String.Format("SELECT ROW_NUMBER() OVER ({0}) AS [ROW_NUMBER], {1} {2}) AS {3} ", orderFields, selectFields, fromFields, newTableName)
                         + String.Format("WHERE {0}.[ROW_NUMBER] BETWEEN 0 AND {1} ORDER BY {2}.[ROW_NUMBER]", newTableName, topValue, newTableName);
            }
            ret += " OPTION (RECOMPILE)";
            return ret;
        }
    }
}
