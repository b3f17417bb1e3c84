/*
 * Turns each incoming report into ИАнализРентабельности rows, deciding per report which of its
 * current, previous and pre-previous columns are filled and worth yielding. While
 * последнийОбработанный is Отсутствует, a report yields its current year and, when possible, its
 * previous year. Once a previous-year row has been stored there, later reports yield only their
 * previous year. Each yielded row gets the next older column attached through
 * ДобавитьОтчетЗаПредыдущийГод, so averaged ratios can be computed. последнийОбработанный and
 * последнийОбработанныйГод carry this state from one report to the next.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.RentabilityAnalysis.Calculation
{
    /// <summary>
    /// Рассчитывает отчет 'Анализ финансового состояния'.
    /// </summary>
    /// <remarks>
    /// Для расчета коэффициентов финансового состояния используется форма 2 оперативной отчетности организации (раздел 1) и 
    /// форма 1 бухгалтерского учета организации (бухгалтерский баланс).
    /// 
    /// Изначально расчет производился по форме 2, но с 01.01.2014 форма отчета изменена. Теперь для расчетов используются формы бухгалтерского
    /// учета: Бухгалтерский баланс, Отчет о финансовых результатах
    /// </remarks>
    public class РасчетТаблицПоказателейАР
         : РасчетТаблицы<ИАнализРентабельности>
    {
        /// <summary>
        /// ПодготовкаКРасчету resets this to null, and it is assigned only a previous-year row. Its
        /// state picks which branch of РасчетОтчета runs.
        /// </summary>
        private АРПредыдущийГод последнийОбработанный;

        public РасчетТаблицПоказателейАР()
        {
        }

        /// <summary>
        /// Runs lazily as an iterator, so the field updates happen only as the caller enumerates;
        /// skipping enumeration leaves the state unchanged. Exceptions from the checks inside
        /// ДобавитьОтчетЗаПредыдущийГод surface during enumeration, not at the call.
        /// </summary>
        protected override IEnumerable<ИАнализРентабельности> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            if (!последнийОбработанный.Отсутствует())
            {
                // Requires both ПредыдущийГодБалансаЗаполнен and ПредыдущийГодФормы2Заполнен;
                // otherwise this report contributes nothing.
                if (empty.ПредыдущийГодБалансаЗаполнен && empty.ПредыдущийГодФормы2Заполнен)
                {
                    var данные = new АРПредыдущийГод(отчет);
                    if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        // The pre-previous instance serves only as an opening-balance source for
                        // the averaged ratios and is not yielded itself.
                        var данныеЗаПредыдущий = new АРПредшествующийПредыдущемуГод(отчет);
                        данные.ДобавитьОтчетЗаПредыдущийГод(данныеЗаПредыдущий);
                    }

                    последнийОбработанный = данные;
                    последнийОбработанныйГод = данные.Год;
                    yield return данные;
                }
                yield break;
            }
            // The current-year row is yielded on every path of this branch. It gets averaged
            // ratios only when the previous column is attached below; otherwise its nullable
            // ratios stay null.
            var текущийГод = new АРТекущийГод(отчет);
            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                if (empty.ПредыдущийГодФормы2Заполнен)
                {
                    var данные = new АРПредыдущийГод(отчет);
                    // Attaching computes the current year's averaged ratios using the previous
                    // column as opening balances, and it throws if those combined sums are zero.
                    текущийГод.ДобавитьОтчетЗаПредыдущийГод(данные);
                    if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                    {
                        var данныеЗаПредыдущий = new АРПредшествующийПредыдущемуГод(отчет);
                        данные.ДобавитьОтчетЗаПредыдущийГод(данныеЗаПредыдущий);
                    }

                    // State is stored before the yields, so it is already set even if the caller
                    // stops after the first row.
                    последнийОбработанный = данные;
                    последнийОбработанныйГод = данные.Год;
                    yield return текущийГод;
                    yield return данные;
                }
                else
                {
                    // No previous-year row is produced here, so последнийОбработанный keeps its
                    // state and the next report takes this branch again.
                    последнийОбработанныйГод = текущийГод.Год;
                    yield return текущийГод;
                }
            }
            else
            {
                последнийОбработанныйГод = текущийГод.Год;
                yield return текущийГод;
            }
        }

        /// <summary>
        /// A report filed for year N is keyed under N − 1.
        /// </summary>
        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод-1;
        }

        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
