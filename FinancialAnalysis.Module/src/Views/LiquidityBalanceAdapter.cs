/*
 * Lays out yearly liquidity records as pages of year columns, each with a change column, for
 * display. The constructor sorts the records newest first and splits them into pages with PARTS as
 * the split argument. It pads a short page with year-only placeholder columns for the years before
 * the oldest record. Each page is paired with a ChangeResultColumn measured against the newest
 * record. Column copies one record's eight values and marks each А/П pair as less or not less;
 * ChangeResultColumn stores the differences between two records and compares them the same way.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.Extensions;

    public class LiquidityBalanceAdapter : BaseViewModel
    {
        private const int PARTS = 3;

        public LiquidityBalanceAdapter(IEnumerable<ИЛиквидностьБаланса> source)
        {
            // An empty source returns early and leaves Tables null.
            if (!source.Any()) return;

            var orderedSource = source.OrderByDescending(x => x.Год);

            // first is the newest record; each page's change column ends at it.
            var first = orderedSource.First();
            var pages = orderedSource.Split(PARTS);
            // mod counts how many columns the last page lacks to reach PARTS; a full last page
            // gives 0 and no placeholders.
            var mod = PARTS - pages.Last().Count();
            var headers = new List<Column>(mod);
            var lastYear = orderedSource.Last().Год;

            for (int i = 0; i < mod; i++)
            {
                // Placeholder years end just before the oldest year: with the oldest at 2010 and
                // mod 2, headers hold 2008 and 2009.
                headers.Add(new Column(lastYear - mod + i));
            }

            var collection = new List<Table>();
            foreach (var page in pages)
            {
                List<Column> columns = new List<Column>();
                
                // Reversing a page kept in descending order puts its columns in ascending year
                // order.
                foreach (var item in page.Reverse())
                {
                    columns.Add(new Column(item));
                }

                // page.Last() is the page's oldest record when the page keeps the descending
                // order, so the result spans from it to the overall newest year.
                var result = new ChangeResultColumn(page.Last(), first);

                // Only a page short of PARTS columns gets the placeholders, inserted in front so
                // they sit left of its real years.
                if (columns.Count() != PARTS)
                {
                    columns.InsertRange(0, headers);
                }

                collection.Add(new Table(columns, result));
            }

            Tables = new ObservableCollection<Table>(collection);
        }
        
        public IEnumerable<Table> Tables { get; private set; }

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
            /// <summary>
            /// Differences are second minus first: А1 at 0.20 for the start year and 0.35 for the
            /// end year gives ИзмененияА1 0.15.
            /// </summary>
            public ChangeResultColumn(
                ИЛиквидностьБаланса firstColumnEntity,
                ИЛиквидностьБаланса secondColumnEntity)
            {
                this.ГодНачало = firstColumnEntity.Год;
                this.ГодКонец = secondColumnEntity.Год;

                this.ИзмененияА1 = secondColumnEntity.А1 - firstColumnEntity.А1;
                this.ИзмененияА2 = secondColumnEntity.А2 - firstColumnEntity.А2;
                this.ИзмененияА3 = secondColumnEntity.А3 - firstColumnEntity.А3;
                this.ИзмененияА4 = secondColumnEntity.А4 - firstColumnEntity.А4;
                this.ИзмененияП1 = secondColumnEntity.П1 - firstColumnEntity.П1;
                this.ИзмененияП2 = secondColumnEntity.П2 - firstColumnEntity.П2;
                this.ИзмененияП3 = secondColumnEntity.П3 - firstColumnEntity.П3;
                this.ИзмененияП4 = secondColumnEntity.П4 - firstColumnEntity.П4;

                this.ИзмененияА1МеньшеИзмененияП1 = this.ИзмененияА1 < this.ИзмененияП1 ? "А1 < П1" : "А1 >= П1";
                this.ИзмененияА2МеньшеИзмененияП2 = this.ИзмененияА2 < this.ИзмененияП2 ? "А2 < П2" : "А2 >= П2";
                this.ИзмененияА3МеньшеИзмененияП3 = this.ИзмененияА3 < this.ИзмененияП3 ? "А3 < П3" : "А3 >= П3";
                // Unlike the other three pairs and Column, the fourth pair tests greater-than, so
                // equal changes give the А4 <= П4 text.
                this.ИзмененияА4МеньшеИзмененияП4 = this.ИзмененияА4 > this.ИзмененияП4 ? "А4 > П4" : "А4 <= П4";
            }

            public int ГодНачало { get; private set; }

            public int ГодКонец { get; private set; }

            public double ИзмененияА1 { get; private set; }

            public double ИзмененияА2 { get; private set; }

            public double ИзмененияА3 { get; private set; }

            public double ИзмененияА4 { get; private set; }

            public double ИзмененияП1 { get; private set; }

            public double ИзмененияП2 { get; private set; }

            public double ИзмененияП3 { get; private set; }

            public double ИзмененияП4 { get; private set; }

            public string ИзмененияА1МеньшеИзмененияП1 { get; private set; }

            public string ИзмененияА2МеньшеИзмененияП2 { get; private set; }

            public string ИзмененияА3МеньшеИзмененияП3 { get; private set; }

            public string ИзмененияА4МеньшеИзмененияП4 { get; private set; }
        }

        public class Column : BaseViewModel
        {
            public Column(ИЛиквидностьБаланса columnEntity)
            {
                Год = columnEntity.Год;

                А1 = columnEntity.А1;
                А2 = columnEntity.А2;
                А3 = columnEntity.А3;
                А4 = columnEntity.А4;

                П1 = columnEntity.П1;
                П2 = columnEntity.П2;
                П3 = columnEntity.П3;
                П4 = columnEntity.П4;

                var a1 = this.А1; var p1 = this.П1;
                // Lifted < on double? is false when either side is null, so a missing value yields
                // the >= text.
                А1МеньшеП1 = (a1 < p1 && a1 != null && p1 != null) ? "А1 < П1" : "А1 >= П1";

                var a2 = this.А2; var p2 = this.П2;
                А2МеньшеП2 = (a2 < p2 && a2 != null && p2 != null) ? "А2 < П2" : "А2 >= П2";

                var a3 = this.А3; var p3 = this.П3;
                А3МеньшеП3 = (a3 < p3 && a3 != null && p3 != null) ? "А3 < П3" : "А3 >= П3";

                var a4 = this.А4; var p4 = this.П4;
                А4МеньшеП4 = (a4 < p4 && a4 != null && p4 != null) ? "А4 < П4" : "А4 >= П4";
            }

            /// <summary>
            /// Placeholder column: only the year is set, so the eight values and the four
            /// comparison texts stay null.
            /// </summary>
            public Column(int год)
            {
                Год = год;
            }

            public int Год { get; private set; }

            public double? А1 { get; private set; }

            public double? А2 { get; private set; }

            public double? А3 { get; private set; }

            public double? А4 { get; private set; }

            public double? П1 { get; private set; }

            public double? П2 { get; private set; }

            public double? П3 { get; private set; }

            public double? П4 { get; private set; }

            public string А1МеньшеП1 { get; private set; }

            public string А2МеньшеП2 { get; private set; }

            public string А3МеньшеП3 { get; private set; }

            public string А4МеньшеП4 { get; private set; }
        }
    }
}
