/*
 * Two table calculators, one for liquidity-balance (ЛБ) rows and one for solvency (ПС) rows, that
 * turn one accounting report into rows for its current, previous and pre-previous years, depending
 * on which columns NO_BUHOTCH_Empty reports as filled. The base class feeds reports newest first
 * and skips any report whose ГодОтчета is not older than последнийОбработанныйГод. Each
 * РасчетОтчета records the oldest year it produced, so the next older report adds only missing
 * years. State changes run inside the iterators, and they take effect because Расчитать enumerates
 * each sequence in full before moving to the next report. ПодготовкаКРасчету resets both fields
 * between runs.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency.Calculation
{
    /// <summary>
    /// ЛБ rows use balance columns only, so one report can yield up to three rows.
    /// </summary>
    public class РасчетТаблицПоказателейЛБ : РасчетТаблицы<ИЛиквидностьБаланса>
    {
        /// <summary>
        /// Set once a report has produced its pre-previous year. From then on, each older report
        /// gives only its own pre-previous column, since its current and previous years are already
        /// in the table when it is one year earlier.
        /// </summary>
        private ИЛиквидностьБаланса последнийОбработанный;

        protected override IEnumerable<ИЛиквидностьБаланса> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            if (!последнийОбработанный.Отсутствует())
            {
                // With the pre-previous column empty, nothing is yielded and both fields keep
                // their values.
                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var ПредшествующегоПредыдущегоГода = new ЛБПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = ПредшествующегоПредыдущегоГода;
                    последнийОбработанныйГод = ПредшествующегоПредыдущегоГода.Год;
                    yield return ПредшествующегоПредыдущегоГода;
                }
                yield break;
            }

            var ТекущегоГода = new ЛБТекущийГод(отчет);
            // A newer report whose pre-previous column was empty already gave this year as its
            // previous one, so it is not yielded again.
            var текущийГодУжеДан = последнийОбработанныйГод == ТекущегоГода.Год;

            // Rows come out newest first: current (unless already given), then previous, then
            // pre-previous.
            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                if (!текущийГодУжеДан)
                    yield return ТекущегоГода;

                var ПредыдущегоГода = new ЛБПредыдущийГод(отчет);

                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var ПредшествующегоПредыдущегоГода = new ЛБПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = ПредшествующегоПредыдущегоГода;
                    последнийОбработанныйГод = ПредшествующегоПредыдущегоГода.Год;
                    yield return ПредыдущегоГода;
                    yield return ПредшествующегоПредыдущегоГода;
                }
                else
                {
                    // The oldest row is the previous year, and последнийОбработанный stays unset.
                    // The next older report is then handled in full, and its current year matches
                    // this value and is skipped.
                    последнийОбработанныйГод = ПредыдущегоГода.Год;
                    yield return ПредыдущегоГода;
                }
            }
            else
            {
                // The year is recorded even when the row was skipped as already given, e.g.
                // recorded 2019 and a report whose current Год is 2019 leaves it at 2019.
                последнийОбработанныйГод = ТекущегоГода.Год;
                if (!текущийГодУжеДан)
                    yield return ТекущегоГода;
            }
        }

        /// <summary>
        /// The oldest year a report can add is two before ОтчетныйГод. With 2018 recorded, a report
        /// for 2020 gives 2018 and is skipped, while one for 2019 gives 2017 and is processed.
        /// </summary>
        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод - 2;
        }

        /// <summary>
        /// Called by Расчитать before each run, so state left from an earlier run cannot skip this
        /// run's reports.
        /// </summary>
        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }

    /// <summary>
    /// Each yielded ПС row gets the next older year attached for Л8 and Л9. The pre-previous row is
    /// created only for that link and is never yielded, so a report adds at most two rows.
    /// </summary>
    public class РасчетТаблицПоказателейПС : РасчетТаблицы<ИПлатежеспособность>
    {
        /// <summary>
        /// Holds the previous-year row after a report gave two rows, and sends older reports to the
        /// first branch, which yields only their previous year.
        /// </summary>
        private ИПлатежеспособность последнийОбработанный;

        protected override IEnumerable<ИПлатежеспособность> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            if (!последнийОбработанный.Отсутствует())
            {
                // A previous-year row needs both balance and form 2 columns. Its own older link
                // needs only the pre-previous balance column, and without that link its Л8 and Л9
                // stay null.
                if (empty.ПредыдущийГодБалансаЗаполнен && empty.ПредыдущийГодФормы2Заполнен)
                {
                    var ПредыдущегоГода = new ПСПредыдущийГод(отчет);
                    if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        var ПредшествующегоПредыдущегоГода = new ПСПредшествующийПредыдущемуГод(отчет);
                        ПредыдущегоГода.ДобавитьОтчетЗаПредыдущийГод(ПредшествующегоПредыдущегоГода);
                    }
                    последнийОбработанный = ПредыдущегоГода;
                    последнийОбработанныйГод = ПредыдущегоГода.Год;
                    yield return ПредыдущегоГода;
                }
                yield break;
            }
            var ТекущегоГода = new ПСТекущийГод(отчет);
            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                if (empty.ПредыдущийГодФормы2Заполнен)
                {
                    var ПредыдущегоГода = new ПСПредыдущийГод(отчет);
                    // Links current to previous so the current row's Л8 and Л9 use the previous
                    // year's Л4.
                    ТекущегоГода.ДобавитьОтчетЗаПредыдущийГод(ПредыдущегоГода);
                    if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        var ПредшествующегоПредыдущегоГода = new ПСПредшествующийПредыдущемуГод(отчет);
                        ПредыдущегоГода.ДобавитьОтчетЗаПредыдущийГод(ПредшествующегоПредыдущегоГода);
                    }
                    последнийОбработанный = ПредыдущегоГода;
                    последнийОбработанныйГод = ПредыдущегоГода.Год;
                    yield return ТекущегоГода;
                    yield return ПредыдущегоГода;
                }
                else
                {
                    // With form 2 for the previous year empty, only the current row is yielded,
                    // its Л8 and Л9 stay null, and the next older report is processed in full.
                    последнийОбработанныйГод = ТекущегоГода.Год;
                    yield return ТекущегоГода;
                }
            }
            else
            {
                последнийОбработанныйГод = ТекущегоГода.Год;
                yield return ТекущегоГода;
            }
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            // One year back, because the pre-previous year is never yielded, e.g. with 2019
            // recorded a report for 2020 gives 2019 and is skipped.
            return отчет.ОтчетныйГод - 1;
        }

        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
