/*
 * Builds the market-stability table from accounting reports, using the same year-merging scheme as
 * the liquidity calculator. Each report can yield its current, previous and pre-previous rows,
 * newest first, according to which balance columns NO_BUHOTCH_Empty reports as filled. The oldest
 * year produced so far is kept in последнийОбработанныйГод, which the base class uses to skip
 * reports that can add nothing. Once a pre-previous row has been produced, older reports
 * contribute only their pre-previous column. ПодготовкаКРасчету clears this state before each run.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.MarketStability.Calculation
{
    public class РасчетТаблицПоказателейРУ : РасчетТаблицы<ИРыночнаяУстойчивость>
    {
        /// <summary>
        /// Non-null after a report yielded its pre-previous row, and only its null check is used.
        /// </summary>
        private ИРыночнаяУстойчивость последнийОбработанный;

        protected override IEnumerable<ИРыночнаяУстойчивость> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            if (!последнийОбработанный.Отсутствует())
            {
                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var ПредшествующегоПредыдущегоГода = new РУПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = ПредшествующегоПредыдущегоГода;
                    последнийОбработанныйГод = ПредшествующегоПредыдущегоГода.Год;
                    yield return ПредшествующегоПредыдущегоГода;
                }
                // Older reports stop here even when their pre-previous column is empty.
                yield break;
            }

            var ТекущегоГода = new РУТекущийГод(отчет);
            // A newer report whose pre-previous column was empty already gave this year as its
            // previous one, so it is not yielded again.
            var текущийГодУжеДан = последнийОбработанныйГод == ТекущегоГода.Год;

            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                if (!текущийГодУжеДан)
                    yield return ТекущегоГода;

                var ПредыдущегоГода = new РУПредыдущийГод(отчет);

                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var ПредшествующегоПредыдущегоГода = new РУПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = ПредшествующегоПредыдущегоГода;
                    последнийОбработанныйГод = ПредшествующегоПредыдущегоГода.Год;
                    yield return ПредыдущегоГода;
                    yield return ПредшествующегоПредыдущегоГода;
                }
                else
                {
                    // Recording the previous year lets the next older report detect that its
                    // current year is already in the table.
                    последнийОбработанныйГод = ПредыдущегоГода.Год;
                    yield return ПредыдущегоГода;
                }
            }
            else
            {
                // Recorded even when skipped as already given, so the value never moves forward in
                // time.
                последнийОбработанныйГод = ТекущегоГода.Год;
                if (!текущийГодУжеДан)
                    yield return ТекущегоГода;
            }
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            // E.g. with 2018 recorded, a report for 2020 is skipped and one for 2019 is processed.
            return отчет.ОтчетныйГод - 2;
        }

        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
