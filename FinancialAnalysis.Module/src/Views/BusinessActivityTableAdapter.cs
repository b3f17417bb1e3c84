/*
 * Turns a set of ИДеловаяАктовность records into display tables. The constructor orders the
 * records by Год descending, splits them with Split(PARTS), and builds one Table per part. Each
 * Table's Columns run from the older to the newer Год, plus a ChangeResultColumn holding the
 * difference between the part's oldest record and the newest record overall. A part with fewer
 * than PARTS columns is padded in front with placeholder Columns that carry only a Год, continuing
 * the years below the oldest record. Column and ChangeResultColumn copy or subtract the same
 * fifteen Д fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.BusinessActivity;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public class BusinessActivityTableAdapter : BaseViewModel
    {
        /// <summary>
        /// Columns per table; missedYearsInLastPart and the padding check are both measured against
        /// this count.
        /// </summary>
        private const int PARTS = 2;
        public BusinessActivityTableAdapter(IEnumerable<ИДеловаяАктовность> source)
        {
            // With no records the constructor returns early and Tables stays null, so anything
            // bound to Tables must cope with null.
            if (!source.Any())
            {
                return;
            }
            // OrderByDescending is deferred, so sortDesc is sorted again each time First, Split
            // and Last enumerate it; its first element has the largest Год.
            var sortDesc = source.OrderByDescending(x => x.Год);

            var nearestToCurrentYear = sortDesc.First();
            var parts = sortDesc.Split(PARTS).ToList();
            var lastPart = parts.Last();
            // The number of columns the last part is short of PARTS; a last part with one record
            // gives 2 - 1 = 1.
            var missedYearsInLastPart = PARTS - lastPart.Count();
            var lastColumns = new List<Column>(missedYearsInLastPart);

            // This is the smallest Год overall, since sortDesc is descending. Padding years count
            // down from it: with smallest Год 2010 and one missing column, p = 0 gives 2010 - 1 +
            // 0 = 2009.
            var firstYearInLastTable = sortDesc.Last().Год;
            for (var p = 0; p < missedYearsInLastPart; p++)
            {
                lastColumns.Add(new Column(firstYearInLastTable - missedYearsInLastPart + p));
            }

            var lastTables = new List<Table>();
            foreach (var part in parts)
            {
                var columns = new List<Column>();
                // Parts come out newest first, so Reverse lays out each table's columns oldest to
                // newest, left to right.
                foreach (var entity in part.Reverse())
                {
                    columns.Add(new Column(entity));
                }

                // part.Last() is this part's oldest record, so each result compares that part's
                // oldest Год with the newest Год in the whole source. Example: Год 2015, 2014,
                // 2013 split as {2015, 2014} and {2013} give results 2014 to 2015 and 2013 to
                // 2015.
                var resultColumn = new ChangeResultColumn(part.Last(), nearestToCurrentYear);
                if (columns.Count() != PARTS)
                {
                    // Only a short part is padded, at the front so placeholder years come before
                    // real ones; in the example above the second table becomes 2012, 2013. The
                    // padding is computed from the last part alone.
                    columns.InsertRange(0, lastColumns);
                }
                lastTables.Add(new Table(columns, resultColumn));
            }


            Tables = new System.Collections.ObjectModel.ObservableCollection<Table>(lastTables);
        }

        public IEnumerable<Table> Tables { get; private set; }


        public class Table : BaseViewModel
        {
            public Table(IEnumerable<Column> columns, ChangeResultColumn result)
            {
                Columns = new System.Collections.ObjectModel.ObservableCollection<Column>(columns);
                Result = result;
            }

            public IEnumerable<Column> Columns { get; private set; }
            public ChangeResultColumn Result { get; private set; }
        }

        /// <summary>
        /// Each Изменения value is the later record's field minus the earlier one's. Nullable
        /// arithmetic yields null when either side is null, so a value missing in either year gives
        /// an empty change cell. ГодНачало and ГодКонец keep the two Год values compared.
        /// </summary>
        public class ChangeResultColumn : BaseViewModel
        {
            public ChangeResultColumn(ИДеловаяАктовность firstColumnEntity, ИДеловаяАктовность secondColumnEntity)
            {
                ГодНачало = firstColumnEntity.Год;
                ГодКонец = secondColumnEntity.Год;
                ИзмененияД1 = secondColumnEntity.Д1 - firstColumnEntity.Д1;
                ИзмененияД2 = secondColumnEntity.Д2 - firstColumnEntity.Д2;
                ИзмененияД3 = secondColumnEntity.Д3 - firstColumnEntity.Д3;
                ИзмененияД4 = secondColumnEntity.Д4 - firstColumnEntity.Д4;
                ИзмененияД6 = secondColumnEntity.Д6 - firstColumnEntity.Д6;
                ИзмененияД7 = secondColumnEntity.Д7 - firstColumnEntity.Д7;
                ИзмененияД8 = secondColumnEntity.Д8 - firstColumnEntity.Д8;
                ИзмененияД9 = secondColumnEntity.Д9 - firstColumnEntity.Д9;
                ИзмененияД12 = secondColumnEntity.Д12 - firstColumnEntity.Д12;
                ИзмененияД19 = secondColumnEntity.Д19 - firstColumnEntity.Д19;
                ИзмененияД22 = secondColumnEntity.Д22 - firstColumnEntity.Д22;
                ИзмененияД25 = secondColumnEntity.Д25 - firstColumnEntity.Д25;
                ИзмененияД26 = secondColumnEntity.Д26 - firstColumnEntity.Д26;
                ИзмененияД27 = secondColumnEntity.Д27 - firstColumnEntity.Д27;
                ИзмененияД28 = secondColumnEntity.Д28 - firstColumnEntity.Д28;
            }


            public int ГодНачало { get; private set; }
            public int ГодКонец { get; private set; }
            public double? ИзмененияД1 { get; private set; }
            public int? ИзмененияД2 { get; private set; }
            public double? ИзмененияД3 { get; private set; }
            public int? ИзмененияД4 { get; private set; }
            public double? ИзмененияД6 { get; private set; }
            public double? ИзмененияД7 { get; private set; }
            public double? ИзмененияД8 { get; private set; }
            public double? ИзмененияД9 { get; private set; }
            public int? ИзмененияД12 { get; private set; }
            public double? ИзмененияД19 { get; private set; }
            public int? ИзмененияД22 { get; private set; }
            public double? ИзмененияД25 { get; private set; }
            public int? ИзмененияД26 { get; private set; }
            public double? ИзмененияД27 { get; private set; }
            public double? ИзмененияД28 { get; private set; }
        }
        public class Column : BaseViewModel
        {
            public Column(ИДеловаяАктовность columnEntity)
            {
                Год = columnEntity.Год;
                Д1 = columnEntity.Д1;
                Д2 = columnEntity.Д2;
                Д3 = columnEntity.Д3;
                Д4 = columnEntity.Д4;
                Д6 = columnEntity.Д6;
                Д7 = columnEntity.Д7;
                Д8 = columnEntity.Д8;
                Д9 = columnEntity.Д9;
                Д12 = columnEntity.Д12;
                Д19 = columnEntity.Д19;
                Д22 = columnEntity.Д22;
                Д25 = columnEntity.Д25;
                Д26 = columnEntity.Д26;
                Д27 = columnEntity.Д27;
                Д28 = columnEntity.Д28;
            }

            /// <summary>
            /// Placeholder used for padding: only Год is set and every Д value stays null.
            /// </summary>
            public Column(int year)
            {
                Год = year;
            }

            public int Год { get; private set; }
            public double? Д1 { get; private set; }
            public int? Д2 { get; private set; }
            public double? Д3 { get; private set; }
            public int? Д4 { get; private set; }
            public double? Д6 { get; private set; }
            public double? Д7 { get; private set; }
            public double? Д8 { get; private set; }
            public double? Д9 { get; private set; }
            public int? Д12 { get; private set; }
            public double? Д19 { get; private set; }
            public int? Д22 { get; private set; }
            public double? Д25 { get; private set; }
            public int? Д26 { get; private set; }
            public double? Д27 { get; private set; }
            public double? Д28 { get; private set; }
        }
    }


}
