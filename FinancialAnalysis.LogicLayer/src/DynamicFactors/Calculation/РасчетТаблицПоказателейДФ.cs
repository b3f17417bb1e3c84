/*
 * Turns each declaration into one or two yearly factor entries and remembers across calls whether
 * a previous-year entry has already been produced.
 */
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Utility.Extensions;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.DynamicFactors.Calculation
{
    public class РасчетТаблицПоказателейДФ : Shared.РасчетТаблицы<ИДинамикаФакторов>
    {
        /// <summary>
        /// Set only when a report had its Form 2 previous-year data filled in; ПодготовкаКРасчету
        /// clears it.
        /// </summary>
        ИДинамикаФакторов последнийОбработанный;
        public РасчетТаблицПоказателейДФ() { }

        protected override IEnumerable<ИДинамикаФакторов> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new Shared.NO_BUHOTCH_Empty( отчет );

            // Once a previous-year entry exists, every later report contributes only its own
            // previous-year column, as a single entry.
            if ( !последнийОбработанный.Отсутствует() )
            {
                var ДФПредыдущегоГода = new ДФПредыдущийГод( отчет );
                последнийОбработанный = ДФПредыдущегоГода;
                последнийОбработанныйГод = ДФПредыдущегоГода.Год;
                yield return ДФПредыдущегоГода;
                yield break;
            }

            var ДФТекущегоГода = new ДФТекущийГод( отчет );
            // Without previous-year Form 2 data, only the current year is returned and
            // последнийОбработанный stays unset, so the next report is again handled in full.
            if ( empty.ПредыдущийГодФормы2Заполнен )
            {
                var ДФПрошлогоГода = new ДФПредыдущийГод( отчет );
                последнийОбработанный = ДФПрошлогоГода;
                последнийОбработанныйГод = ДФПрошлогоГода.Год;
                yield return ДФТекущегоГода;
                yield return ДФПрошлогоГода;
            }
            else
            {
                последнийОбработанныйГод = ДФТекущегоГода.Год;
                yield return ДФТекущегоГода;
            }
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод - 1;
        }

        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
