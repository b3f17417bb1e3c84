/*
 * Turns each report into one or two indicator tables, one per year, and classifies every indicator
 * through КлассификаторПоказателейСКС. РасчетОтчета keeps последнийОбработанный between calls, and
 * ПодготовкаКРасчету clears it. The first report processed after a reset yields its current-year
 * table, plus a previous-year table when that column of form 2 is filled. Once a previous-year
 * description has been stored, later reports yield only their previous-year table, and only if it
 * is filled.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.CreditStanding.Calculation
{
    public class РасчетТаблицПоказателейСКС : РасчетТаблицы<ИТаблицаПоказателейСКС>
    {
        private КлассификаторПоказателейСКС _клссификатор;
        private СКСПредыдущийГод последнийОбработанный;

        public РасчетТаблицПоказателейСКС(КлассификаторПоказателейСКС клссификатор)
        {
            _клссификатор = клссификатор;
        }

        /// <summary>
        /// Each of the six indicators is classified by its own name; the credit sums and
        /// organisation type are copied unchanged.
        /// </summary>
        private ИТаблицаПоказателейСКС СоздатьТаблицу(ИСбербанкКредитоСпособность описание)
        {
            return new ТаблицаПоказателейСКС
                   {
                       Год = описание.Год,
                       К1 = ПосчитатьПоказатель("К1", описание.К1, описание.ТипОрганизации),
                       К2 = ПосчитатьПоказатель("К2", описание.К2, описание.ТипОрганизации),
                       К3 = ПосчитатьПоказатель("К3", описание.К3, описание.ТипОрганизации),
                       К4 = ПосчитатьПоказатель("К4", описание.К4, описание.ТипОрганизации),
                       К5 = ПосчитатьПоказатель("К5", описание.К5, описание.ТипОрганизации),
                       S = ПосчитатьПоказатель("S", описание.S, описание.ТипОрганизации),
                       СуммаКредитаОтВыручки = описание.СуммаКредитаОтВыручки,
                       СуммаКредитаОтИмущества = описание.СуммаКредитаОтИмущества,
                       СуммаКредита = описание.СуммаКредита,
                       ТипОрганизации = описание.ТипОрганизации
                   };
        }

        private ИПоказательСКС ПосчитатьПоказатель(string наименование, double значение, Shared.ТипОрганизации типОрганизации)
        {
            var показатель = new ПоказательСКС
                             {
                                 Наименование = наименование,
                                 Значение = значение,
                                 ТипОрганизации = типОрганизации
                             };
            // The classifier reads Наименование, Значение and ТипОрганизации, so all three must be
            // set before this call; an unknown name makes it throw.
            показатель.КлассПоМетодуСбербанк = _клссификатор.ПолучитьКлассПоказателя(показатель);
            return показатель;
        }

        /// <summary>
        /// This is an iterator, so the state fields change only as the caller enumerates it, not
        /// when it is called.
        /// </summary>
        protected override IEnumerable<ИТаблицаПоказателейСКС> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var пустойОтчет = new NO_BUHOTCH_Empty(отчет);
            // Taken only after some report has already stored a previous-year description; the
            // current-year description is never built in this branch.
            if (!последнийОбработанный.Отсутствует())
            {
                if (пустойОтчет.ПредыдущийГодФормы2Заполнен)
                {
                    var описаниеЗаторыхГодов = new СКСПредыдущийГод(отчет);
                    последнийОбработанный = описаниеЗаторыхГодов;
                    последнийОбработанныйГод = описаниеЗаторыхГодов.Год;
                    yield return СоздатьТаблицу(описаниеЗаторыхГодов);
                }
                // Ends the sequence even when nothing was yielded, so such a report can contribute
                // zero tables.
                yield break;
            }

            var описание = new СКСТекущийГод(отчет);

            // The current-year table is yielded before the previous-year one, but the stored state
            // points at the previous year.
            if (пустойОтчет.ПредыдущийГодФормы2Заполнен)
            {
                var описаниеЗаторыхГодов = new СКСПредыдущийГод(отчет);
                последнийОбработанный = описаниеЗаторыхГодов;
                последнийОбработанныйГод = описаниеЗаторыхГодов.Год;
                yield return СоздатьТаблицу(описание);
                yield return СоздатьТаблицу(описаниеЗаторыхГодов);
            }
            else
            {
                последнийОбработанныйГод = описание.Год;
                yield return СоздатьТаблицу(описание);
            }
        }

        /// <summary>
        /// The year attributed to a report is one less than its ОтчетныйГод, so reporting year N
        /// gives N − 1.
        /// </summary>
        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            return отчет.ОтчетныйГод - 1;
        }

        /// <summary>
        /// Clearing both fields sends the next report down the first-report branch, which produces
        /// current-year tables again.
        /// </summary>
        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
