/*
 * Keeps the set of reporting columns marked as disabled, one table row per column code. It works
 * on whatever data context the current unit of work holds.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class ReportingDisabledColumnsRepository : IReportingDisabledColumnsRepository
    {
        #region IReportingDisabledColumnsRepository Members

        public bool IsColumnDisabled(Columns column)
        {
            // A column counts as disabled when a row with its integer code exists.
            return GetContext().ReportingDisabledColumns.Any(c => c.Column == (int)column);
        }

        public void SetDisabledColumn(Columns column, bool value)
        {
            // Both changes below are only queued on the context, and they reach the database when
            // the unit of work submits.
            var entity = GetContext().ReportingDisabledColumns.FirstOrDefault(c => c.Column == (int)column);

            if(entity != null & value)
            {
                GetContext().ReportingDisabledColumns.DeleteOnSubmit(entity);
            }

            if(entity == null && !value)
            {
                var newEntity = new Content.DataContext.ReportingDisabledColumns
                                    {
                                        Column = (int)column
                                    };
                GetContext().ReportingDisabledColumns.InsertOnSubmit(newEntity);
            }
        }

        
        #endregion

        /// <summary>
        /// Throws when no unit of work has been started or it holds no context. A current unit of
        /// work of another type fails at the cast instead.
        /// </summary>
        private Content.DataContext.InfrastructureDataContext GetContext()
        {
            var unitOfWork = ((LinqToSqlUnitOfWork<Content.DataContext.InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current);
            var context = unitOfWork == null ? null : unitOfWork.Context;
            if (context == null)
                throw new Exception("Нет начатой транзакции с БД");
            return context;
        }
    }
}
