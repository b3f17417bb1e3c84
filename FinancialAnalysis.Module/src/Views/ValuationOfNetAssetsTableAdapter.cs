/*
 * Turns a list of yearly net asset values into pages of three year columns for display. Entries
 * are sorted newest first and split into parts. Each part becomes a Table whose columns run oldest
 * to newest, plus a change column comparing that part's oldest year with the newest year overall.
 * A part with fewer than three entries is padded at the front with empty columns for earlier
 * years.
 */
using FinancialAnalysis.LogicLayer.ValuationAssets;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FinancialAnalysis.Module.Views
{
    
    public class ValuationOfNetAssetsTableAdapter : BaseViewModel
    {
        /// <summary>
        /// Number of year columns per table.
        /// </summary>
        private const int PARTS = 3;
        public ValuationOfNetAssetsTableAdapter(IEnumerable<ИСтоимостьАктивов> source)
        {
            if (!source.Any())
            {
                // With no data, Tables stays null.
                return;
            }
            var orderedIter = source.OrderByDescending(x => x.Год);
            var startColumn = orderedIter.First();
            var parts = orderedIter.Split(PARTS);
            // Заполнение последней страницы.
            var columnInLastPage = PARTS - parts.Last().Count();
            var columns = new List<Column>(columnInLastPage);
            // Because the order is descending, this holds the oldest year.
            var maxYearInTable = orderedIter.Last().Год;
            for (int i = 0; i < columnInLastPage; i++)
            {
                // Padding years count down from the oldest year. With data for 2020 to 2016 split
                // into [2020, 2019, 2018] and [2017, 2016], one column is missing, so a single
                // empty column for 2015 is made.
                columns.Add(new Column(maxYearInTable - columnInLastPage + i));
            }
            var tables = new List<Table>();
            foreach (var par in parts)
            {
                // Заполнение недостающего места.
                var enumerable = new List<Column>();
                foreach (var reverse in par.Reverse())
                {
                    enumerable.Add(new Column(reverse));
                }

                // par.Last() is the oldest year of the part, so in the example the tables compare
                // 2018 with 2020 and 2016 with 2020.
                var change = new ChangeResultColumn(par.Last(), startColumn);
                if (enumerable.Count != PARTS)
                {
                    // Padding goes in front so the empty earlier years precede the real ones,
                    // giving 2015, 2016, 2017 in the example.
                    enumerable.InsertRange(0, columns);
                }
                
                tables.Add(new Table(enumerable, change));
            }
            Tables = new ObservableCollection<Table>(tables);
        }
        public IEnumerable<Table> Tables { get; private set; }
        /// <seealso cref="LANBEREL.Utility.MVVM.BaseViewModel" />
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
            public ChangeResultColumn(ИСтоимостьАктивов firstColumnEntity, ИСтоимостьАктивов secondColumnEntity)
            {
                ГодНачало = firstColumnEntity.Год;
                ГодКонец = secondColumnEntity.Год;
                // Each change is the second entity minus the first. As the adapter uses it, that
                // is newest minus older, so an СЧА rising from 0.30 to 0.45 gives 0.15.
                ИзмененияПоСЧА = secondColumnEntity.СЧА - firstColumnEntity.СЧА;
                ИзмененияПоСтрока1310 = secondColumnEntity.Строка1310 - firstColumnEntity.Строка1310;
                ИзмененияПоПЧА = secondColumnEntity.ПЧА - firstColumnEntity.ПЧА;
            }
            public int ГодНачало { get; private set; }
            public int ГодКонец { get; private set; }
            public double ИзмененияПоСЧА { get; private set; }
            public double ИзмененияПоСтрока1310 { get; private set; }
            public double ИзмененияПоПЧА { get; private set; }
        }
        /// <seealso cref="LANBEREL.Utility.MVVM.BaseViewModel" />
        public class Column : BaseViewModel
        {
            public Column(ИСтоимостьАктивов columnEntity)
            {
                Год = columnEntity.Год;
                СЧА = columnEntity.СЧА;
                Строка1310 = columnEntity.Строка1310;
                ПЧА = columnEntity.ПЧА;
            }
            /// <param name="год">The год.</param>
            public Column(int год)
            {
                Год = год;
            }
            public int Год { get; private set; }
            /// <summary>
            /// Nullable so that padding columns built from a year alone carry no values.
            /// </summary>
            public double? СЧА { get; private set; }
            public double? Строка1310 { get; private set; }
            public double? ПЧА { get; private set; }
        }
    }
}
