namespace FinancialAnalysis.Module.Views 
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using FinancialAnalysis.LogicLayer.DynamicFactors;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// ViewModel отчета "Динамика факторов".
    /// </summary>
    public class DynamicFactorsTableAdapter : BaseViewModel
    {
        /// <summary>
        /// Number of year columns in each table; the padding and the Count check below both rely on
        /// it.
        /// </summary>
        private const int PARTS = 2;
        
        /// <summary>
        /// ViewModel отчета "Динамика факторов".
        /// </summary>
        public DynamicFactorsTableAdapter(IEnumerable<ИДинамикаФакторов> source)
        {
            // With no years there are no tables, and Tables stays null rather than empty.
            if (!source.Any())
            {
                return;
            }
            
            // Newest year first, so First() is the newest year and Last() the oldest.
            var sortedSource = source.OrderByDescending(x => x.Год);
            // The newest year is the end point of the change column in every table, not only the
            // first one.
            var lastTableColumnEntity = sortedSource.First();
            // The padding below treats each group as holding at most PARTS years, newest first,
            // with only the last group possibly short.
            var tableColumnsEntities = sortedSource.Split(PARTS);

            // How many columns the oldest group is short of PARTS. This is zero when the year
            // count divides evenly.
            int emptyColumnsCount = PARTS - tableColumnsEntities.Last().Count();
            var extraColumns = new List<Column>(emptyColumnsCount);
            // The oldest year present. Padding years are counted back from it.
            int lastYear = sortedSource.Last().Год;
            // Example: years 2015, 2014 and 2013 give groups {2015, 2014} and {2013}.
            // emptyColumnsCount is 1 and lastYear is 2013, so one empty column for 2012 is added.
            for (int i = 0; i < emptyColumnsCount; i++)
            {
                // A column built from a year only, with all figures null, so the table keeps PARTS
                // columns.
                extraColumns.Add(new Column(lastYear - emptyColumnsCount + i));
            }

            var tables = new List<Table>();
            foreach (var tableColumns in tableColumnsEntities)
            {
                var columns = new List<Column>();
                // Groups are newest first. Reversing puts each table's columns oldest to newest,
                // left to right.
                foreach (var columnEntity in tableColumns.Reverse())
                {
                    columns.Add(new Column(columnEntity));
                }

                // Изменения подсчитываются от m к n, т.е. прибавка компании к первому году взятого периода считается нулевой.
                var result = new ChangeResultColumn(tableColumns.Last(), lastTableColumnEntity);
                // Only a short group gets padding. The same extraColumns instances are inserted
                // into every such table.
                if (columns.Count() != PARTS)
                {
                    // Padding goes in front because its years are older than any real column.
                    columns.InsertRange(0, extraColumns);
                }

                // One table per group, in the same newest-first order as the groups.
                tables.Add(new Table(columns, result));
            }

            // Bound collection of tables. It is assigned once here and never changed later.
            this.Tables = new ObservableCollection<Table>(tables);
        }

        public IEnumerable<Table> Tables { get; private set; }

        
        // ReSharper disable InconsistentNaming
        // ВНИМАНИЕ!!! Имена типов соответ. описанию в НПА.
        #region Nested classes
        /// <summary>
        /// Таблица для отчета "Показатели финансового положения организации".
        /// </summary>
        public class Table : BaseViewModel
        {
            /// <summary>
            /// The columns are copied into a new collection, so later changes to the caller's
            /// sequence do not reach the table.
            /// </summary>
            public Table(IEnumerable<Column> columns, ChangeResultColumn result)
            {
                this.Columns = new ObservableCollection<Column>(columns);

                this.Result = result;
            }

            /// <summary>
            /// Строки таблицы.
            /// </summary>
            public IEnumerable<Column> Columns { get; private set; }

            /// <summary>
            /// Столбец для отображения результов (изменений).
            /// </summary>
            public ChangeResultColumn Result { get; private set; }
        }

        /// <summary>
        /// Класс описыващий строку "Изменения".
        /// </summary>
        public class ChangeResultColumn : BaseViewModel
        {
            /// <summary>
            /// Each value is the second year's figure minus the first year's. A positive value
            /// means growth toward the second year.
            /// </summary>
            public ChangeResultColumn(ИДинамикаФакторов firstColumnEntity, ИДинамикаФакторов secondColumnEntity)
            {
                this.ГодНачало = firstColumnEntity.Год;
                this.ГодКонец = secondColumnEntity.Год;

                // Example: 500 in the first year and 650 in the second give 150.
                this.ИзмененияСтрока2110 = secondColumnEntity.Строка2110 - firstColumnEntity.Строка2110;
                this.ИзмененияСтрока2120 = secondColumnEntity.Строка2120 - firstColumnEntity.Строка2120;
                this.ИзмененияСтрока2100 = secondColumnEntity.Строка2100 - firstColumnEntity.Строка2100;
                this.ИзмененияСтрока2210 = secondColumnEntity.Строка2210 - firstColumnEntity.Строка2210;
                this.ИзмененияСтрока2220 = secondColumnEntity.Строка2220 - firstColumnEntity.Строка2220;
                this.ИзмененияСтрока2200 = secondColumnEntity.Строка2200 - firstColumnEntity.Строка2200;
                this.ИзмененияСтрока2310 = secondColumnEntity.Строка2310 - firstColumnEntity.Строка2310;
                this.ИзмененияСтрока2320 = secondColumnEntity.Строка2320 - firstColumnEntity.Строка2320;
                this.ИзмененияСтрока2330 = secondColumnEntity.Строка2330 - firstColumnEntity.Строка2330;
                this.ИзмененияСтрока2340 = secondColumnEntity.Строка2340 - firstColumnEntity.Строка2340;
                this.ИзмененияСтрока2350 = secondColumnEntity.Строка2350 - firstColumnEntity.Строка2350;
                this.ИзмененияСтрока2300 = secondColumnEntity.Строка2300 - firstColumnEntity.Строка2300;
                this.ИзмененияСтрока2410 = secondColumnEntity.Строка2410 - firstColumnEntity.Строка2410;
                this.ИзмененияСтрока2430 = secondColumnEntity.Строка2430 - firstColumnEntity.Строка2430;
                this.ИзмененияСтрока2450 = secondColumnEntity.Строка2450 - firstColumnEntity.Строка2450;
                this.ИзмененияСтрока2460 = secondColumnEntity.Строка2460 - firstColumnEntity.Строка2460;
                this.ИзмененияСтрока2400 = secondColumnEntity.Строка2400 - firstColumnEntity.Строка2400;
            }

            /// <summary>
            /// Год начала сравнения.
            /// </summary>
            public int ГодНачало { get; private set; }

            /// <summary>
            /// Год окончания сравнения.
            /// </summary>
            public int ГодКонец { get; private set; }

            /// <summary>
            /// Изменение СК (2110)
            /// </summary>
            public double ИзмененияСтрока2110 { get; private set; }

            /// <summary>
            /// Изменение ДБП (2120)
            /// </summary>
            public double ИзмененияСтрока2120 { get; private set; }

            /// <summary>
            /// Итого по разделу 3 (2100) 
            /// </summary>
            public double ИзмененияСтрока2100 { get; private set; }

            /// <summary>
            /// Заемные средства (2210)
            /// </summary>
            public double ИзмененияСтрока2210 { get; private set; }

            /// <summary>
            /// ДБП (2220)
            /// </summary>
            public double ИзмененияСтрока2220 { get; private set; }

            /// <summary>
            /// Итого по разделу 4 (2200)
            /// </summary>
            public double ИзмененияСтрока2200 { get; private set; }

            /// <summary>
            /// Заемные средства (2310)
            /// </summary>
            public double ИзмененияСтрока2310 { get; private set; }

            /// <summary>
            /// Кредиторская задолженность за тов-ры, работы, услуги (2320)
            /// </summary>
            public double ИзмененияСтрока2320 { get; private set; }

            /// <summary>
            /// Резервы предстоящих расходов (2330)
            /// </summary>
            public double ИзмененияСтрока2330 { get; private set; }

            /// <summary>
            /// Прочие обязательства (2340)
            /// </summary>
            public double ИзмененияСтрока2340 { get; private set; }

            /// <summary>
            /// Задолженность уч-м (2350)
            /// </summary>
            public double ИзмененияСтрока2350 { get; private set; }

            /// <summary>
            /// Итого по разделу 5 (2300)
            /// </summary>
            public double ИзмененияСтрока2300 { get; private set; }

            /// <summary>
            /// Доходы будущих периодов (2410)
            /// </summary>
            public double ИзмененияСтрока2410 { get; private set; }

            /// <summary>
            /// Резервы предстоящих расходов (2430)
            /// </summary>
            public double ИзмененияСтрока2430 { get; private set; }

            /// <summary>
            /// Страховые резервы (2450)
            /// </summary>
            public double ИзмененияСтрока2450 { get; private set; }

            /// <summary>
            /// Инвестиционные фонды (2460)
            /// </summary>
            public double ИзмененияСтрока2460 { get; private set; }

            /// <summary>
            /// Итого по разделу 6 (2400)
            /// </summary>
            /// <value>
            /// The row_2400.
            /// </value>
            public double ИзмененияСтрока2400 { get; private set; }
        }

        /// <summary>
        /// Класс описывающий строку таблицы.
        /// </summary>
        public class Column : BaseViewModel
        {
            // ReSharper disable once RedundantBaseConstructorCall
            public Column(ИДинамикаФакторов columnEntity)
            {
                // Copies the year and every figure of one year. Year and figure pairs stay
                // together for the view.
                this.Год = columnEntity.Год;

                this.Строка2110 = columnEntity.Строка2110;
                this.Строка2120 = columnEntity.Строка2120;
                this.Строка2100 = columnEntity.Строка2100;
                this.Строка2210 = columnEntity.Строка2210;
                this.Строка2220 = columnEntity.Строка2220;
                this.Строка2200 = columnEntity.Строка2200;
                this.Строка2310 = columnEntity.Строка2310;
                this.Строка2320 = columnEntity.Строка2320;
                this.Строка2330 = columnEntity.Строка2330;
                this.Строка2340 = columnEntity.Строка2340;
                this.Строка2350 = columnEntity.Строка2350;
                this.Строка2300 = columnEntity.Строка2300;
                this.Строка2410 = columnEntity.Строка2410;
                this.Строка2430 = columnEntity.Строка2430;
                this.Строка2450 = columnEntity.Строка2450;
                this.Строка2460 = columnEntity.Строка2460;
                this.Строка2400 = columnEntity.Строка2400;
            }

            // ReSharper disable once RedundantBaseConstructorCall
            public Column(int year)
            {
                // Padding column: only the year is set, and every figure stays null.
                this.Год = year;
            }

            /// <summary>
            /// Год.
            /// </summary>
            public int Год { get; private set; }

            /// <summary>
            /// Собственный капитал (строка 2110)
            /// </summary>
            /// <value>
            /// The Row_2110.
            /// </value>
            public double? Строка2110 { get; private set; }

            /// <summary>
            /// Доходы будущих периодов (строка 2120)
            /// </summary>
            /// <value>
            /// The Row_2120.
            /// </value>
            public double? Строка2120 { get; private set; }

            /// <summary>
            /// Итого по разделу 3 (строка 2100)
            /// </summary>
            /// <value>
            /// The Row_2100.
            /// </value>
            public double? Строка2100 { get; private set; }

            /// <summary>
            /// Заемные средства (строка 2210)
            /// </summary>
            /// <value>
            /// The Row_2210.
            /// </value>
            public double? Строка2210 { get; private set; }

            /// <summary>
            /// Доходы будущих периодов (строка 2220)
            /// </summary>
            /// <value>
            /// The Row_2220.
            /// </value>
            public double? Строка2220 { get; private set; }

            /// <summary>
            /// Итого по разделу 4 (строка 2200)
            /// </summary>
            /// <value>
            /// The Row_2200.
            /// </value>
            public double? Строка2200 { get; private set; }

            /// <summary>
            /// Заемные средства (строка 2310)
            /// </summary>
            /// <value>
            /// The Row_2310.
            /// </value>
            public double? Строка2310 { get; private set; }

            /// <summary>
            /// Кредиторская задолженность за товары, работы, услуги (строка 2320)
            /// </summary>
            /// <value>
            /// The Row_2320.
            /// </value>
            public double? Строка2320 { get; private set; }

            /// <summary>
            /// Резервы предстоящих расходов (строка 2330)
            /// </summary>
            /// <value>
            /// The Row_2330.
            /// </value>
            public double? Строка2330 { get; private set; }

            /// <summary>
            /// Прочие обязательства (строка 2340)
            /// </summary>
            /// <value>
            /// The Row_2340.
            /// </value>
            public double? Строка2340 { get; private set; }

            /// <summary>
            /// Задолженность участникам (учредителям) по выплате доходов (строка 2350)
            /// </summary>
            /// <value>
            /// The Row_2350.
            /// </value>
            public double? Строка2350 { get; private set; }

            /// <summary>
            /// Итого по разделу 5 (строка 2300)
            /// </summary>
            /// <value>
            /// The Row_2300.
            /// </value>
            public double? Строка2300 { get; private set; }

            /// <summary>
            /// Доходы будущих периодов (строка 2410)
            /// </summary>
            /// <value>
            /// The Row_2410.
            /// </value>
            public double? Строка2410 { get; private set; }

            /// <summary>
            /// Резервы предстоящих расходов (строка 2430)
            /// </summary>
            /// <value>
            /// The Row_2430.
            /// </value>
            public double? Строка2430 { get; private set; }

            /// <summary>
            /// Страховые резервы (строка 2450)
            /// </summary>
            /// <value>
            /// The Row_2450.
            /// </value>
            public double? Строка2450 { get; private set; }

            /// <summary>
            /// Инвестиционные фонды (строка 2460)
            /// </summary>
            /// <value>
            /// The Row_2460.
            /// </value>
            public double? Строка2460 { get; private set; }

            /// <summary>
            /// Итого по разделу 6 (строка 2400)
            /// </summary>
            /// <value>
            /// The Row_2400.
            /// </value>
            public double? Строка2400 { get; private set; }
        }
        #endregion
    }
}
