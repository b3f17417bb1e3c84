/*
 * Turns each balance sheet report into financial soundness year objects, keeping the oldest year
 * built so far in последнийОбработанный and последнийОбработанныйГод. Unlike the stability
 * calculation, years are not linked to each other and nothing is scored; the year objects
 * themselves are the result.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.FinancialSoundness.Calculation
{
    /// <summary>
    /// Builds the soundness rows from balance sheets. The first report yields up to three years
    /// (columns 4, 5 and 6); each later report yields only the year before those already built.
    /// </summary>
    public class РасчетТаблицПоказателейФУ : РасчетТаблицы<ИФинансоваяУстойчивость>
    {
        private ИФинансоваяУстойчивость последнийОбработанный;

        /// <summary>
        /// As an iterator, this method runs only while the caller enumerates. The recorded last
        /// year is updated one year at a time, and it stays behind if enumeration stops early or
        /// never starts.
        /// </summary>
        protected override IEnumerable<ИФинансоваяУстойчивость> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            // A report after the first adds only its oldest column, and only when that column is
            // filled. Otherwise nothing is yielded and the recorded year is kept.
            if (!последнийОбработанный.Отсутствует())
            {
                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var предшествующийПредыдущему = new ФУПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = предшествующийПредыдущему;
                    последнийОбработанныйГод = предшествующийПредыдущему.Год;
                    yield return предшествующийПредыдущему;
                }
                yield break;
            }

            var текущий = new ФУТекущийГод(отчет);
            последнийОбработанный = текущий;
            последнийОбработанныйГод = текущий.Год;
            yield return текущий;

            // The two earlier columns follow only while each newer column is filled.
            if (empty.ПредыдущийГодБалансаЗаполнен)
            {
                var предыдущий = new ФУПредыдущийГод(отчет);
                последнийОбработанный = предыдущий;
                последнийОбработанныйГод = предыдущий.Год;
                yield return предыдущий;

                if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                {
                    var предшествующийПредыдущему = new ФУПредшествующийПредыдущемуГод(отчет);
                    последнийОбработанный = предшествующийПредыдущему;
                    последнийОбработанныйГод = предшествующийПредыдущему.Год;
                    yield return предшествующийПредыдущему;
                }
            }
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод - 2;
        }

        protected override void ПодготовкаКРасчету()
        {
            // Clearing both fields makes the next report count as the first again.
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
