/*
 * Turns a set of ИРыночнаяУстойчивость records into view-model tables for binding, all in one
 * constructor pass. Records are sorted newest first and grouped by the Split extension using
 * PARTS. Each group becomes a Table whose Column objects run oldest to newest, plus a
 * ChangeResultColumn comparing the group's oldest record with the newest record overall. Any group
 * holding other than PARTS columns gets placeholder year columns prepended; how many is taken from
 * the size of the last group. The outcome is exposed only through Tables.
 */
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.MarketStability;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using System.Collections.ObjectModel;

namespace FinancialAnalysis.Module.Views
{
    public class MarketStabilityTableAdapter : BaseViewModel
    {
        /// <summary>
        /// Target column count per table; it is also the argument to Split and the basis for the
        /// padding count.
        /// </summary>
        private const int PARTS = 3;

        public MarketStabilityTableAdapter(IEnumerable<ИРыночнаяУстойчивость> source)
        {
            // On empty input Tables stays null rather than becoming an empty collection.
            if (!source.Any())
                return;

            var ordered = 
                source
                .OrderByDescending(x => x.Год);

            // Because the ordering is descending, lastEntity is the newest record, not the oldest.
            var lastEntity = ordered.First();

            var preTables = ordered.Split(PARTS);

            // If the last group holds 1 record, countColumn is 2; if it already holds PARTS
            // records, it is 0 and no placeholders are made.
            var countColumn = PARTS - preTables.Last().Count();
            var colunms = new List<Column>(countColumn);


            // Placeholders take the years just before the oldest record. With oldest year Y and
            // countColumn 2 they are Y-2 and Y-1, ascending, so they sit left of the real columns.
            var last = ordered.Last().Год;

            for (var i = 0; i < countColumn; i++)
                colunms.Add(new Column(last - countColumn + i));

            var tables = new List<Table>();

            foreach(var pre in preTables)
            {
                var columns = new List<Column>();

                // Groups come newest first, so reversing puts the oldest year in the leftmost
                // column.
                foreach(var entity in pre.Reverse())
                    columns.Add(new Column(entity));

                // pre.Last() is the oldest record of this group under the descending order, so the
                // change runs from it to the newest record overall. A group whose oldest record is
                // the newest one compares that record with itself.
                var result = new ChangeResultColumn(pre.Last(), lastEntity);

                if (columns.Count != PARTS)
                    columns.InsertRange(0, colunms);

                tables.Add(new Table(columns, result));
            }

            Tables = new ObservableCollection<Table>(tables);
        }

        public IEnumerable<Table> Tables { get; private set; }

        /// <summary>
        /// One rendered table: its year columns plus the change column, both fixed after
        /// construction.
        /// </summary>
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

        /// <summary>
        /// Each Изменения value is second minus first. For example, У1 of 0.30 in the older record
        /// and 0.45 in the newer gives 0.15, and comparing a record with itself yields zeros.
        /// ГодНачало and ГодКонец keep the two years that were compared.
        /// </summary>
        public class ChangeResultColumn : BaseViewModel
        {
            public ChangeResultColumn(ИРыночнаяУстойчивость firstColumnEntity, ИРыночнаяУстойчивость secondColumnEntity)
            {
                ГодНачало = firstColumnEntity.Год;
                ГодКонец = secondColumnEntity.Год;

                ИзмененияУ1 = secondColumnEntity.У1 - firstColumnEntity.У1;
                ИзмененияУ2 = secondColumnEntity.У2 - firstColumnEntity.У2;
                ИзмененияУ3 = secondColumnEntity.У3 - firstColumnEntity.У3;
                ИзмененияУ4 = secondColumnEntity.У4 - firstColumnEntity.У4;
                ИзмененияУ5 = secondColumnEntity.У5 - firstColumnEntity.У5;
                ИзмененияУ6 = secondColumnEntity.У6 - firstColumnEntity.У6;
                ИзмененияУ7 = secondColumnEntity.У7 - firstColumnEntity.У7;
                ИзмененияУ8 = secondColumnEntity.У8 - firstColumnEntity.У8;
                ИзмененияУ10 = secondColumnEntity.У10 - firstColumnEntity.У10;
                ИзмененияУ11 = secondColumnEntity.У11 - firstColumnEntity.У11;
                ИзмененияУ12 = secondColumnEntity.У12 - firstColumnEntity.У12;
                ИзмененияУ13 = secondColumnEntity.У13 - firstColumnEntity.У13;
                ИзмененияУ14 = secondColumnEntity.У14 - firstColumnEntity.У14;
                ИзмененияУ15 = secondColumnEntity.У15 - firstColumnEntity.У15;
                ИзмененияУ16 = secondColumnEntity.У16 - firstColumnEntity.У16;
                ИзмененияУ17 = secondColumnEntity.У17 - firstColumnEntity.У17;
                ИзмененияУ18 = secondColumnEntity.У18 - firstColumnEntity.У18;
                ИзмененияУ19 = secondColumnEntity.У19 - firstColumnEntity.У19;
                ИзмененияУ20 = secondColumnEntity.У20 - firstColumnEntity.У20;
                ИзмененияУ21 = secondColumnEntity.У21 - firstColumnEntity.У21;
                ИзмененияУ22 = secondColumnEntity.У22 - firstColumnEntity.У22;
                ИзмененияУ23 = secondColumnEntity.У23 - firstColumnEntity.У23;
            }

            public int ГодНачало { get; private set; }
            public int ГодКонец { get; private set; }

            public double ИзмененияУ1 { get; private set; }
            public double ИзмененияУ2 { get; private set; }
            public double ИзмененияУ3 { get; private set; }
            public double ИзмененияУ4 { get; private set; }
            public double ИзмененияУ5 { get; private set; }
            public double ИзмененияУ6 { get; private set; }
            public double ИзмененияУ7 { get; private set; }
            public double ИзмененияУ8 { get; private set; }
            public double ИзмененияУ10 { get; private set; }
            public double ИзмененияУ11 { get; private set; }
            public double ИзмененияУ12 { get; private set; }
            public double ИзмененияУ13 { get; private set; }
            public double ИзмененияУ14 { get; private set; }
            public double ИзмененияУ15 { get; private set; }
            public double ИзмененияУ16 { get; private set; }
            public double ИзмененияУ17 { get; private set; }
            public double ИзмененияУ18 { get; private set; }
            public double ИзмененияУ19 { get; private set; }
            public double ИзмененияУ20 { get; private set; }
            public double ИзмененияУ21 { get; private set; }
            public double ИзмененияУ22 { get; private set; }
            public double ИзмененияУ23 { get; private set; }

        }

        /// <summary>
        /// Either a copy of one record's values or, through the year-only constructor, a
        /// placeholder whose У values all stay null.
        /// </summary>
        public class Column : BaseViewModel
        {   
            /// <summary>
            /// Copies each double into a double?, so real and placeholder columns share one shape.
            /// </summary>
            public Column(ИРыночнаяУстойчивость columnEntity)
            {
                Год = columnEntity.Год;

                У1  = columnEntity.У1 ;
                У2  = columnEntity.У2 ;
                У3  = columnEntity.У3 ;
                У4  = columnEntity.У4 ;
                У5  = columnEntity.У5 ;
                У6  = columnEntity.У6 ;
                У7  = columnEntity.У7 ;
                У8  = columnEntity.У8 ;
                У10  = columnEntity.У10 ;
                У11  = columnEntity.У11 ;
                У12  = columnEntity.У12 ;
                У13  = columnEntity.У13 ;
                У14  = columnEntity.У14 ;
                У15  = columnEntity.У15 ;
                У16  = columnEntity.У16 ;
                У17  = columnEntity.У17 ;
                У18  = columnEntity.У18 ;
                У19  = columnEntity.У19 ;
                У20  = columnEntity.У20 ;
                У21  = columnEntity.У21 ;
                У22  = columnEntity.У22 ;
                У23  = columnEntity.У23;
            }

            public Column(int год)
            {
                Год = год;
            }

            public int Год { get; private set; }

            public double? У1 { get; private set; }
            public double? У2 { get; private set; }
            public double? У3 { get; private set; }
            public double? У4 { get; private set; }
            public double? У5 { get; private set; }
            public double? У6 { get; private set; }
            public double? У7 { get; private set; }
            public double? У8 { get; private set; }
            public double? У10 { get; private set; }
            public double? У11 { get; private set; }
            public double? У12 { get; private set; }
            public double? У13 { get; private set; }
            public double? У14 { get; private set; }
            public double? У15 { get; private set; }
            public double? У16 { get; private set; }
            public double? У17 { get; private set; }
            public double? У18 { get; private set; }
            public double? У19 { get; private set; }
            public double? У20 { get; private set; }
            public double? У21 { get; private set; }
            public double? У22 { get; private set; }
            public double? У23 { get; private set; }

        }
    }
}
