/*
 * Turns yearly financial-results entities into display tables of year columns, each table paired
 * with a change column. The constructor orders the entities newest first and hands them to Split
 * in groups. It turns each group into Column objects in ascending year order and pairs it with a
 * ChangeResultColumn that measures the newest entity overall against that group's oldest. A group
 * whose size differs from PARTS gets empty year columns inserted before its oldest year. Table,
 * Column and ChangeResultColumn only hold values copied or derived in their constructors.
 */
namespace FinancialAnalysis.Module.Views 
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using FinancialAnalysis.LogicLayer.FinancialResults;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// ViewModel страницы Финансовые результаты.
    /// </summary>
    public class FinancialResultsTableAdapter : BaseViewModel 
    {
        /// <summary>
        /// Target number of year columns per table; it is also the group size passed to Split and
        /// the count that placeholder padding fills up to.
        /// </summary>
        private const int PARTS = 2;
        
        /// <summary>
        /// ViewModel отчета "Финансовые результаты".
        /// </summary>
        public FinancialResultsTableAdapter(IEnumerable<ИФинансовыеРезультаты> source)
        {
            // With no entities the constructor returns before Tables is assigned, so Tables stays
            // null rather than empty.
            if (!source.Any())
            {
                return;
            }
            
            // Ordered by year, descending, so First is the newest entity and Last the oldest. The
            // ordering is a deferred query, evaluated again by each of First, Split and Last
            // below.
            var sortedSource = source.OrderByDescending(x => x.Год);
            var lastTableColumnEntity = sortedSource.First();
            var tableColumnsEntities = sortedSource.Split(PARTS);

            // Number of placeholder columns needed to bring the final group up to PARTS; e.g. a
            // final group holding one entity gives 1, and a full final group gives 0, so no
            // placeholders are made.
            int emptyColumnsCount = PARTS - tableColumnsEntities.Last().Count();
            var extraColumns = new List<Column>(emptyColumnsCount);
            // Oldest year present; the placeholders take the years just below it.
            int lastYear = sortedSource.Last().Год;
            for (int i = 0; i < emptyColumnsCount; i++)
            {
                // Years rise toward lastYear: with lastYear Y and two placeholders, i = 0 and 1
                // give Y-2 and Y-1, matching the ascending order of the real columns they precede.
                extraColumns.Add(new Column(lastYear - emptyColumnsCount + i));
            }

            var tables = new List<Table>();
            foreach (var tableColumns in tableColumnsEntities)
            {
                var columns = new List<Column>();
                // Groups arrive newest first, so reversing each one lists its years from oldest to
                // newest, left to right.
                foreach (var columnEntity in tableColumns.Reverse())
                {
                    columns.Add(new Column(columnEntity));
                }

                // Изменения подсчитываются от m к n, т.е. прибавка компании к первому году взятого периода считается нулевой.
                var result = new ChangeResultColumn(tableColumns.Last(), lastTableColumnEntity);
                // Placeholders go in at index 0, before the oldest real year, only for groups
                // whose size differs from PARTS. Every such group receives the same placeholder
                // Column instances.
                if (columns.Count() != PARTS)
                {
                    columns.InsertRange(0, extraColumns);
                }

                tables.Add(new Table(columns, result));
            }

            // Tables is built once as an ObservableCollection; nothing here changes it after
            // construction.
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
            public Table(IEnumerable<Column> columns, ChangeResultColumn result)
            {
                // ObservableCollection copies the given sequence, so later changes to the caller's
                // list do not reach the table.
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
            /// Every value is second minus first, so a positive number means growth from ГодНачало
            /// to ГодКонец. The adapter passes a group's oldest entity as first and the newest
            /// entity overall as second. For the group holding the newest year N and the year N-1,
            /// this gives the change from N-1 to N.
            /// </summary>
            public ChangeResultColumn(ИФинансовыеРезультаты firstColumnEntity, ИФинансовыеРезультаты secondColumnEntity)
            {
                this.ГодНачало = firstColumnEntity.Год;
                this.ГодКонец = secondColumnEntity.Год;

                this.ИзмененияДВ = secondColumnEntity.ДВ - firstColumnEntity.ДВ;
                this.ИзмененияСтрока2110 = secondColumnEntity.Строка2110 - firstColumnEntity.Строка2110;
                this.ИзмененияСтрока2320 = secondColumnEntity.Строка2320 - firstColumnEntity.Строка2320;
                this.ИзмененияСтрока2310 = secondColumnEntity.Строка2310 - firstColumnEntity.Строка2310;
                this.ИзмененияСтрока2340 = secondColumnEntity.Строка2340 - firstColumnEntity.Строка2340;
                this.ИзмененияРВ = secondColumnEntity.РВ - firstColumnEntity.РВ;
                this.ИзмененияОР = secondColumnEntity.ОР - firstColumnEntity.ОР;
                this.ИзмененияСтрока2330 = secondColumnEntity.Строка2330 - firstColumnEntity.Строка2330;
                this.ИзмененияСтрока2350 = secondColumnEntity.Строка2350 - firstColumnEntity.Строка2350;
                this.ИзмененияОВ = secondColumnEntity.ОВ - firstColumnEntity.ОВ;
                this.ИзмененияОО = secondColumnEntity.ОО - firstColumnEntity.ОО;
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
            /// Each Изменения property is the difference of the same-named value between the two
            /// entities, set once in the constructor.
            /// </summary>
            public double ИзмененияДВ { get; private set; }
            
            public double ИзмененияСтрока2110 { get; private set; }
            
            public double ИзмененияСтрока2320 { get; private set; }
            
            public double ИзмененияСтрока2310 { get; private set; }
            
            public double ИзмененияСтрока2340 { get; private set; }
            
            public double ИзмененияРВ { get; private set; }
            
            public double ИзмененияОР { get; private set; }
            
            public double ИзмененияСтрока2330 { get; private set; }
            
            public double ИзмененияСтрока2350 { get; private set; }
            
            public double ИзмененияОВ { get; private set; }
            
            public double ИзмененияОО { get; private set; }
        }

        /// <summary>
        /// Класс описывающий строку таблицы.
        /// </summary>
        public class Column : BaseViewModel
        {
            // ReSharper disable once RedundantBaseConstructorCall
            public Column(ИФинансовыеРезультаты columnEntity)
            {
                // Copies the entity's values unchanged; the year-only constructor sets Год alone.
                this.Год = columnEntity.Год;

                this.ДВ = columnEntity.ДВ;
                this.Строка2110 = columnEntity.Строка2110;
                this.Строка2320 = columnEntity.Строка2320;
                this.Строка2310 = columnEntity.Строка2310;
                this.Строка2340 = columnEntity.Строка2340;
                this.РВ = columnEntity.РВ;
                this.ОР = columnEntity.ОР;
                this.Строка2330 = columnEntity.Строка2330;
                this.Строка2350 = columnEntity.Строка2350;
                this.ОВ = columnEntity.ОВ;
                this.ОО = columnEntity.ОО;
            }

            // ReSharper disable once RedundantBaseConstructorCall
            public Column(int year)
            {
                // Placeholder column: only the year is set, and every value stays null.
                this.Год = year;
            }

            /// <summary>
            /// Год.
            /// </summary>
            public int Год { get; private set; }
            
            /// <summary>
            /// The values are nullable, so placeholder columns built from a year alone hold null in
            /// each of them.
            /// </summary>
            public double? ДВ { get; private set; }
            
            public double? Строка2110 { get; private set; }
            
            public double? Строка2320 { get; private set; }
            
            public double? Строка2310 { get; private set; }
            
            public double? Строка2340 { get; private set; }
            
            public double? РВ { get; private set; }
            
            public double? ОР { get; private set; }
            
            public double? Строка2330 { get; private set; }
            
            public double? Строка2350 { get; private set; }
            
            public double? ОВ { get; private set; }
            
            public double? ОО { get; private set; }
        }
        #endregion
    }
}
