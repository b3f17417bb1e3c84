using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Utility.Extensions;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.FinancialResults.Calculation
{
    public class РасчетТаблицПоказателейФР : Shared.РасчетТаблицы<ИФинансовыеРезультаты>
    {
        ИФинансовыеРезультаты последнийОбработанный;
        public РасчетТаблицПоказателейФР() { }

        /// <summary>
        /// Turns one report into one or two yearly entries. Once a previous-year entry exists from an
        /// earlier report, only that report's previous-year column is taken, as a single entry. This state
        /// is cleared in ПодготовкаКРасчету.
        /// </summary>
        protected override IEnumerable<ИФинансовыеРезультаты> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new Shared.NO_BUHOTCH_Empty( отчет );

            // A report gets the current-year column unless an earlier report already gave it as its previous year.
            if ( !последнийОбработанный.Отсутствует() )
            {
                var ФРПрошлогоГода = new ФРПредыдущийГод( отчет );
                последнийОбработанный = ФРПрошлогоГода;
                последнийОбработанныйГод = ФРПрошлогоГода.Год;
                yield return ФРПрошлогоГода;
                yield break;
            }

            // The previous-year column is emitted only when the Form 2 previous-year data is
            // filled in. Otherwise the current year is the only entry.
            var ФРТекущегоГода = new ФРТекущийГод( отчет );
            if ( empty.ПредыдущийГодФормы2Заполнен )
            {
                var ФРПредыдущегоГода = new ФРПредыдущийГод( отчет );
                последнийОбработанный = ФРПредыдущегоГода;
                последнийОбработанныйГод = ФРПредыдущегоГода.Год;
                // The current year is yielded before the previous year, so the newest year comes
                // first.
                yield return ФРТекущегоГода;
                yield return ФРПредыдущегоГода;
            }
            else
            {
                последнийОбработанныйГод = ФРТекущегоГода.Год;
                yield return ФРТекущегоГода;
            }
        }

        /// <summary>
        /// The year a report is filed under is one less than its reporting year. For example, a
        /// report for 2015 gives 2014.
        /// </summary>
        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод - 1;
        }

        /// <summary>
        /// Resets the per-run state so results from an earlier calculation cannot turn the first
        /// report of a new run into a previous-year-only entry.
        /// </summary>
        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
