/*
 * Records which navigation-tree node and column pairs have a row in the DisabledColumns table. It
 * reads and changes these rows through the data context of the current LINQ to SQL unit of work,
 * so each call needs an open unit of work.
 */
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using System;
using System.Linq;

namespace LANBEREL.Pribevio.DAL.Implementation.Repositories
{
    internal class PribevioDisabledColumnsRepository : IDisabledColumnsRepository
    {
        public bool IsColumnDisabled(NavigationTreeNodes node, PribevioColumns column)
        {
            return GetContext().DisabledColumns.Any(c => c.Node == (int)node && c.Column == (int)column);
        }

        /// <summary>
        /// A true value deletes an existing row and a false value inserts a missing one; other
        /// cases change nothing, and changes are queued until the context submits.
        /// </summary>
        public void SetDisabledColumn(NavigationTreeNodes node, PribevioColumns column, bool value)
        {
            var row = GetContext().DisabledColumns.FirstOrDefault(c => c.Column == (int)column && c.Node == (int)node);
            if (row != null && value)
            {
                GetContext().DisabledColumns.DeleteOnSubmit(row);
            }
            if (row == null && !value)
            {
                var newItem = new DisabledColumns()
                {
                    Node = (int)node,
                    Column = (int)column
                };

                GetContext().DisabledColumns.InsertOnSubmit(newItem);
            }
        }

        private PribevioDataContext GetContext()
        {
            // The cast throws if the current unit of work is of another kind; a missing unit of
            // work gives null and the exception below.
            var context = ((LinqToSqlUnitOfWork<PribevioDataContext>)UnitOfWork.UnitOfWork.Current)?.Context;
            if (context == null)
            {
                throw new Exception("Нет начатой транзакции с БД");
            }
            return context;
        }
    }
}
