/*
 * Keeps the set of disabled service columns as rows of the DisabledColumns table, one row per
 * column keyed by the enum's integer value. Every call reaches that table through the data context
 * of the current Linq-to-SQL unit of work, so a unit of work must already be begun.
 */
using System;
using System.Linq;
using LANBEREL.Services.DAL.Enums;
using LANBEREL.Services.DAL.Implementation.Content.DataContext;
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Services.DAL.Implementation.Content.Repositories
{
    public class ServiceDisabledColumnsRepository : IDisabledColumnsRepository
    {
        public ServiceDisabledColumnsRepository() { }

        public bool IsColumnDisabled(ServiceColumns column)
        {
            // A column counts as disabled when any row holds its integer value, and as enabled
            // when none does.
            return GetContext().DisabledColumns.Any(c => c.Column == (int)column);
        }

        public void SetDisabledColumn(ServiceColumns column, bool value)
        {
            // A true value queues deletion of an existing row and a false value queues a new row
            // when none exists; other combinations change nothing, and nothing reaches the
            // database until the context is submitted.
            DisabledColumns disabledColumn = GetContext().DisabledColumns.FirstOrDefault(c => c.Column == (int)column);
            if (disabledColumn != null && value)
            {
                GetContext().DisabledColumns.DeleteOnSubmit(disabledColumn);
            }
            if (disabledColumn == null && !value)
            {
                DisabledColumns dc = new DisabledColumns();
                dc.Column = (int)column;
                GetContext().DisabledColumns.InsertOnSubmit(dc);
            }
        }
        private ContractorsCheckDataContext GetContext()
        {
            // Throws when no unit of work is current; a current unit of work of another type fails
            // the cast instead.
            ContractorsCheckDataContext result = ((LinqToSqlUnitOfWork<ContractorsCheckDataContext>)UnitOfWork.UnitOfWork.Current)
                ?.Context;
            if (result == null)
            {
                throw new Exception("Нет начатой транзакции с БД");
            }
            return result;
        }
    }
}
