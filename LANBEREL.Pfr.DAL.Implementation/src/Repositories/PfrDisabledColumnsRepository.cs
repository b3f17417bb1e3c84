/*
 * Stores hidden grid columns as rows keyed by navigation node and column number in the current
 * unit of work's PFR data context. A missing row means the column is shown. The changes are only
 * queued on the context and reach the base when the unit of work submits.
 */
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using System;
using System.Linq;

namespace LANBEREL.Pfr.DAL.Implementation.Repositories
{
    /// <summary>
    /// A row marks the column of the node as hidden; setting the value true (shown) deletes it.
    /// </summary>
    internal class PfrDisabledColumnsRepository : IDisabledColumnsRepository
    {
        public bool IsColumnDisabled(NavigationTreeNodes node, PfrColumns column)
        {
            // The enums are compared as ints, matching how the rows store them.
            return GetContext().DisabledColumns.Any(c => c.Node == (int)node && c.Column == (int)column);
        }

        public void SetDisabledColumn(NavigationTreeNodes node, PfrColumns column, bool value)
        {
            var row = GetContext().DisabledColumns.FirstOrDefault(c => c.Column == (int)column && c.Node == (int)node);
            // Only a change of state touches the table: hiding an already hidden column or showing
            // a shown one does nothing, so repeated calls leave one row at most.
            if (row != null && value)
            {
                GetContext().DisabledColumns.DeleteOnSubmit(row);
            }
            if (row == null && !value)
            {
                GetContext().DisabledColumns.InsertOnSubmit(new DisabledColumns { Node = (int)node, Column = (int)column });
            }
        }

        private PfrDataContext GetContext()
        {
            // Throws when no unit of work is current, and the cast fails when the current unit of
            // work is not a LINQ to SQL one over PfrDataContext.
            var context = ((LinqToSqlUnitOfWork<PfrDataContext>)UnitOfWork.UnitOfWork.Current)?.Context;
            if (context == null)
            {
                throw new Exception("Нет начатой транзакции с БД");
            }
            return context;
        }
    }
}
