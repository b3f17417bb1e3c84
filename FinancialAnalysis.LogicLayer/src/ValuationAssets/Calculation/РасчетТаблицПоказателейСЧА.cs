/*
 * Splits each report into ИСтоимостьАктивов rows for up to three years, yielding only columns
 * whose balance data is filled. It also avoids yielding the same year twice across reports. Once
 * последнийОбработанный is no longer Отсутствует, only the pre-previous column of each further
 * report is considered; before that the current and previous columns are also handled.
 * последнийОбработанныйГод records the year of the last row handled and drives the duplicate
 * check.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.ValuationAssets.Calculation
{
    /// <summary>
    /// Рассчитывает отчет 'Расчет стоимости чистых активов'.
    /// </summary>
    /// <remarks>
    /// Для расчета используется форма 1 бухгалтерского учета организации (бухгалтерский баланс).
    /// </remarks>
    public class РасчетТаблицПоказателейСЧА
         : РасчетТаблицы<ИСтоимостьАктивов>
    {
        /// <summary>
        /// Assigned only when a pre-previous column is yielded; from then on later reports take the
        /// first branch of РасчетОтчета.
        /// </summary>
        private ИСтоимостьАктивов последнийОбработанный;

        public РасчетТаблицПоказателейСЧА()
        {
        }

        protected override IEnumerable<ИСтоимостьАктивов> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);

            // In this branch a report contributes at most its pre-previous column, and nothing
            // when that column is empty.
            if (!последнийОбработанный.Отсутствует())
            {
                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var años = new СЧАПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = años;
                    последнийОбработанныйГод = años.Год;
                    yield return años;
                }
                yield break;
            }

            var год = new СЧАТекущийГод(отчет);
            // A newer report whose pre-previous column was empty already gave this year as its
            // previous one, so it is not yielded again.
            var текущийГодУжеДан = последнийОбработанныйГод == год.Год;
            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                if (!текущийГодУжеДан)
                    yield return год;

                // anos and años are separate instances: the previous-year and pre-previous-year
                // columns of the same report.
                var anos = new СЧАПредыдущийГод(отчет);
                // Only a filled pre-previous column sets последнийОбработанный, which switches
                // later reports to the first branch.
                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var años = new СЧАПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = años;
                    последнийОбработанныйГод = años.Год;
                    yield return anos;
                    yield return años;
                }
                else
                {
                    // Without a pre-previous column the year of anos is recorded, so a later
                    // report whose current year equals it skips that year.
                    последнийОбработанныйГод = anos.Год;
                    yield return anos;
                }
            }
            else
            {
                // The year is recorded even when the row is not yielded again.
                последнийОбработанныйГод = год.Год;
                if (!текущийГодУжеДан)
                    yield return год;
            }
        }

        /// <summary>
        /// A report filed for year N is keyed under N − 2.
        /// </summary>
        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод-2;
        }

        protected override void ПодготовкаКРасчету()
        {
        }
    }
}
