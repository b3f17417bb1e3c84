/*
 * Adapts a DataTable to IReportSource. Columns become report fields with their names and types,
 * rows become the items, and values are read from a row by column name.
 */
using System.Collections;
using System.Data;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public class DataTableReportSource : IReportSource
	{
		private readonly DataTable _table;

		public DataTableReportSource(DataTable table)
		{
			_table = table;
		}

		public ReportFieldCollection GetFields()
		{
			var list = new ReportFieldCollection();
			foreach (DataColumn col in _table.Columns)
			{
				list.Add(col.ColumnName, col.DataType);
			}
			return list;
		}

		public IEnumerable GetItems()
		{
			return _table.Rows;
		}

		public object GetFieldValue(object dataItem, string fieldName)
		{
			var row = dataItem as DataRow;
			// Items that are not a DataRow yield null instead of throwing.
			if (row == null) return null;
			return row[fieldName];
		}
	}
}
