/*
 * Keeps per-node column switches as rows in DisabledColumns, keyed by node and column enum values
 * stored as ints, and always works in the context of the current unit of work, which must be
 * started first.
 */
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using System;
using System.Linq;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.Repositories
{
	internal class DisabledColumnRepository : IDisabledColumnsRepository
	{
		public DisabledColumnRepository()
		{
		}

		public bool IsColumnDisabled(NavigationTreeNodes node, FsgsColumns column)
		{
			// A row for the node and column pair means the column is reported as disabled.
			return GetContext().DisabledColumns.Any((c) => c.Node == (int)node && c.Columns == (int)column);
		}

		public void SetDisabledColumn(NavigationTreeNodes node, FsgsColumns column, bool value)
		{
			var currentDb = GetContext();

			DisabledColumns disabledColumn = currentDb.DisabledColumns.FirstOrDefault((c) => ((c.Columns == (int)column) && (c.Node == (int)node) ));

			// With value true an existing row is deleted, and with value false a missing row is
			// inserted; other cases change nothing, and changes apply only when the unit of work
			// submits.
			if (disabledColumn != null && value)
			{
				currentDb.DisabledColumns.DeleteOnSubmit(disabledColumn);
			}

			if (disabledColumn == null && !value)
			{
				DisabledColumns newColumn = new DisabledColumns {Node =  (int)node, Columns = (int)column};
				currentDb.DisabledColumns.InsertOnSubmit(newColumn);
			}
		}

		private FsgsDataContext GetContext()
		{
			// Throws InvalidCastException if the current unit of work is another type; no current
			// unit gives null and the exception below.
			var currentDb = ((UnitOfWork.Linq2Sql.LinqToSqlUnitOfWork<FsgsDataContext>)UnitOfWork.UnitOfWork.Current)?.Context;
			if (currentDb==null)
			{
				throw new Exception("Нет начатой транзакции с БД");
			}
			return currentDb;
		}
	}
}
