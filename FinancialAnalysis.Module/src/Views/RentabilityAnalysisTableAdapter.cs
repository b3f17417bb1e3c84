/*
 * Turns yearly ИАнализРентабельности entries into view tables. Entries are sorted newest first and
 * split into parts. Each part becomes a Table of year Columns plus a ChangeResultColumn. A part
 * with fewer than PARTS columns gets value-less Columns in front for the years before the oldest
 * entry. Column and Table only copy values, while ChangeResultColumn subtracts one entry's values
 * from another's.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FinancialAnalysis.LogicLayer.RentabilityAnalysis;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	public class RentabilityAnalysisTableAdapter : BaseViewModel
	{
		#region Consts

		private const int PARTS = 2;

		#endregion

		#region ctor

		public RentabilityAnalysisTableAdapter(IEnumerable<ИАнализРентабельности> source)
		{
			// With no entries, Tables stays null.
			if (!source.Any())
				return;

			var ordered = source.OrderByDescending(x => x.Год);
			// The newest entry; every part's change column ends at this year.
			var firstYear = ordered.First();
			var parts = ordered.Split(PARTS);
			// The padding count is PARTS minus the size of the last part; e.g. a last part with
			// one entry gives 1.
			var count = PARTS - parts.Last().Count();
			var emptys = new List<Column>(count);

			var loastYear = ordered.Last().Год;

			// Padding years come just before the oldest year. With oldest year 2016 and count 1
			// this adds one Column for 2015; with count 2 it adds 2014 and 2015.
			for (var i = 0; i < count; i++)
				emptys.Add(new Column(loastYear - count + i));

			var result = new List<Table>();

			foreach (var part in parts)
			{
				var columns = new List<Column>();

				// Parts come out newest first, so reversing puts the columns in ascending year
				// order, and the padding then goes at index 0, before the oldest.
				foreach (var partEntity in part.Reverse())
					columns.Add(new Column(partEntity));

				// Compares the part's oldest entry with the overall newest, so the change runs
				// from that part's first year to the latest year, not just across the part.
				var changeResult = new ChangeResultColumn(part.Last(), firstYear);

				// The same padding Column instances are inserted into every part whose column
				// count differs from PARTS.
				if (columns.Count() != PARTS)
					columns.InsertRange(0, emptys);

				result.Add(new Table(columns, changeResult));
			}

			Tables = new ObservableCollection<Table>(result);
		}

		#endregion

		#region Properties

		public IEnumerable<Table> Tables { get; private set; }

		#endregion

		#region Nested types

		public class Table : BaseViewModel
		{
			public Table(IEnumerable<Column> columns, ChangeResultColumn result)
			{
				Columns = new ObservableCollection<Column>(columns);
				Result = result;
			}

			public IEnumerable<Column> Columns { get; private set; }

			public ChangeResultColumn Result { get; private set; }
		}

		public class ChangeResultColumn : BaseViewModel
		{
			#region ctor

			/// <summary>
			/// Each change is the second entity's value minus the first's. For the nullable values,
			/// a null on either side gives null.
			/// </summary>
			public ChangeResultColumn(ИАнализРентабельности firstColumnEntity, ИАнализРентабельности secondColumnEntity)
			{
				ГодНачало = firstColumnEntity.Год;
				ГодКонец = secondColumnEntity.Год;

				ИзмененияР1 = secondColumnEntity.Р1 - firstColumnEntity.Р1;
				ИзмененияР2 = secondColumnEntity.Р2 - firstColumnEntity.Р2;
				ИзмененияР3 = secondColumnEntity.Р3 - firstColumnEntity.Р3;
				ИзмененияР4 = secondColumnEntity.Р4 - firstColumnEntity.Р4;
				ИзмененияР5 = secondColumnEntity.Р5 - firstColumnEntity.Р5;
				ИзмененияР6 = secondColumnEntity.Р6 - firstColumnEntity.Р6;
				ИзмененияР7 = secondColumnEntity.Р7 - firstColumnEntity.Р7;
				ИзмененияР9 = secondColumnEntity.Р9 - firstColumnEntity.Р9;
				ИзмененияР10 = secondColumnEntity.Р10 - firstColumnEntity.Р10;
				ИзмененияР11 = secondColumnEntity.Р11 - firstColumnEntity.Р11;
				ИзмененияР12 = secondColumnEntity.Р12 - firstColumnEntity.Р12;
				ИзмененияР13 = secondColumnEntity.Р13 - firstColumnEntity.Р13;
			}

			#endregion

			public int ГодНачало { get; private set; }

			public int ГодКонец { get; private set; }

			public double ИзмененияР1 { get; private set; }

			public double ИзмененияР2 { get; private set; }

			public double? ИзмененияР3 { get; private set; }

			public double? ИзмененияР4 { get; private set; }

			public double? ИзмененияР5 { get; private set; }

			public double ИзмененияР6 { get; private set; }

			public double? ИзмененияР7 { get; private set; }

			public double? ИзмененияР9 { get; private set; }

			public double ИзмененияР10 { get; private set; }

			public double ИзмененияР11 { get; private set; }

			public double? ИзмененияР12 { get; private set; }

			public double? ИзмененияР13 { get; private set; }
		}

		public class Column : BaseViewModel
		{
			public Column(ИАнализРентабельности columnEntity)
			{
				Год = columnEntity.Год;

				Р1 = columnEntity.Р1;
				Р2 = columnEntity.Р2;
				Р3 = columnEntity.Р3;
				Р4 = columnEntity.Р4;
				Р5 = columnEntity.Р5;
				Р6 = columnEntity.Р6;
				Р7 = columnEntity.Р7;
				Р9 = columnEntity.Р9;
				Р10 = columnEntity.Р10;
				Р11 = columnEntity.Р11;
				Р12 = columnEntity.Р12;
				Р13 = columnEntity.Р13;
			}

			/// <summary>
			/// Padding column: only the year is set and every Р value stays null.
			/// </summary>
			public Column(int год)
			{
				Год = год;
			}

			public int Год { get; private set; }

			public double? Р1 { get; private set; }

			public double? Р2 { get; private set; }

			public double? Р3 { get; private set; }

			public double? Р4 { get; private set; }

			public double? Р5 { get; private set; }

			public double? Р6 { get; private set; }

			public double? Р7 { get; private set; }

			public double? Р9 { get; private set; }

			public double? Р10 { get; private set; }

			public double? Р11 { get; private set; }

			public double? Р12 { get; private set; }

			public double? Р13 { get; private set; }
		}

		#endregion
	}
}
