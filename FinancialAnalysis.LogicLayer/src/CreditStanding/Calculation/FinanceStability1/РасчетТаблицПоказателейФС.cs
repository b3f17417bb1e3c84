/*
 * Turns each balance sheet report into financial stability tables. Between calls it keeps the
 * oldest year built so far, so that years from different reports can be chained. РасчетОтчета
 * builds the year objects, links each one to the year before it, and creates one table per year.
 * Each table scores К1–К6 through ПосчитатьПоказатель, which takes points from the value levels
 * and the class from the classifier. ПодготовкаКРасчету clears the chain so that a new series
 * starts from scratch.
 */
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

namespace FinancialAnalysis.LogicLayer.CreditStanding.Calculation.FinanceStability1
{
    /// <summary>
    /// Builds the financial stability tables from balance sheets: each year's coefficients are
    /// scored by the value levels and classed by the classifier. The first report yields up to
    /// three years (columns 4, 5 and 6); each later report yields only the year before those
    /// already built.
    /// </summary>
    public class РасчетТаблицПоказателейФС : РасчетТаблицы<FinancialStability.ИТаблицаПоказателейФС>
    {
        private readonly FinancialStability.КлассификаторПоказателейФС _классификатор;
        private readonly FinancialStability.УровеньПоказателейФС _уровень;
        /// <summary>
        /// The oldest year produced by the last report that yielded any years; it is null after
        /// ПодготовкаКРасчету.
        /// </summary>
        private FinancialStability.ИФинансоваяСтабильность последнийОбработанный;

        public РасчетТаблицПоказателейФС(FinancialStability.КлассификаторПоказателейФС классификатор, FinancialStability.УровеньПоказателейФС уровень)
        {
            _классификатор = классификатор;
            _уровень = уровень;
        }

        protected override IEnumerable<FinancialStability.ИТаблицаПоказателейФС> РасчетОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            var empty = new NO_BUHOTCH_Empty(отчет);
            var годы = new List<FinancialStability.ФинансоваяСтабильность>();
            // When nothing has been processed yet, this is the first report. It supplies the
            // current year, and the two earlier years only while each newer column is filled, so a
            // filled oldest column after an empty previous one is skipped.
            if (последнийОбработанный.Отсутствует())
            {
                годы.Add(new FinancialStability.ФСТекущийГод(отчет));
                if (empty.ПредыдущийГодБалансаЗаполнен)
                {
                    годы.Add(new FinancialStability.ФСПредыдущийГод(отчет));
                    if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
                        годы.Add(new FinancialStability.ФСПредшествующийПредыдущемуГод(отчет));
                }
            }
            else if (empty.ПредшествующийПредыдущемуГодБалансаЗаполнен)
            {
                годы.Add(new FinancialStability.ФСПредшествующийПредыдущемуГод(отчет));
            }

            // An empty list leaves последнийОбработанный unchanged, so the next report still links
            // to the last year built.
            if (!годы.Any())
                return Enumerable.Empty<FinancialStability.ИТаблицаПоказателейФС>();

            // Each year gets the recovery coefficient from the year before it; the oldest year of
            // this report takes it from the next report, when there is one.
            for (var i = 0; i < годы.Count - 1; i++)
                годы[i].ДобавитьОтчетЗаПредыдущийГод(годы[i + 1]);
            if (!последнийОбработанный.Отсутствует())
                последнийОбработанный.ДобавитьОтчетЗаПредыдущийГод(годы[0]);

            // The list runs newest first, so its last entry is the oldest year. That year will
            // receive the next report's year as its predecessor.
            последнийОбработанный = годы.Last();
            последнийОбработанныйГод = годы.Last().Год;
            // ToList builds all the tables now, after the links above are in place, rather than
            // when the caller enumerates.
            return годы.Select(СоздатьТаблицу).ToList();
        }

        private FinancialStability.ИТаблицаПоказателейФС СоздатьТаблицу(FinancialStability.ИФинансоваяСтабильность год)
        {
            var таблица = new FinancialStability.ТаблицаПоказателейФС(год, this);
            таблица.КлассФинансовойСтабильности = _классификатор.ПолучитьКлассОрганизации(таблица);
            return таблица;
        }

        internal FinancialStability.ИПоказательФС ПосчитатьПоказатель(string наименование, double значение)
        {
            // ПолучитьПараметры throws when the level table has no row with this name, so each
            // name passed in must match the table's first column.
            var параметры = _уровень.ПолучитьПараметры(наименование);
            var показатель = new FinancialStability.ПоказательФС
            {
                Наименование = наименование,
                Значение = значение,
                МаксимальныКритерий = параметры.МаксимальныКритерий,
                МинимальныйКритерий = параметры.МинимальныйКритерий,
                РейтингБаллы = параметры.Рейтинг,
                Баллы = _уровень.ПосчитатьБаллы(параметры, значение)
            };
            // The class is assigned only after the value, criteria and points are set, because the
            // classifier receives the whole indicator.
            показатель.КлассФинансовойСтабильности = _классификатор.ПолучитьКлассПоказателя(показатель);
            return показатель;
        }

        protected override int ГодОтчета(NO_BUHOTCH_1_105_00_05_05_01 отчет)
        {
            // For a report of year Y this gives Y − 2.
            return отчет.ОтчетныйГод - 2;
        }

        protected override void ПодготовкаКРасчету()
        {
            последнийОбработанный = null;
            последнийОбработанныйГод = null;
        }
    }
}
