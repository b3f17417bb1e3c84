/*
 * Loads indicator thresholds from an Excel workbook embedded in the assembly and uses them to
 * assign a class to each indicator. The constructor reads the first sheet, skips its first three
 * rows and turns each remaining row into a record. That record holds thresholds for classes I, II
 * and III, in one set for general organisations and another for trading ones.
 * ПолучитьКлассПоказателя finds the record whose name matches the indicator. For every indicator
 * except S, the class chosen is the one with the largest threshold at or below the value; for S,
 * the threshold must be strictly below it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Excel;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding.Calculation
{
    public class КлассификаторПоказателейСКС
    {
        private List<ИКлассификацияПоказателяСКС> _rows;

        public КлассификаторПоказателейСКС(string путьФайлаОписания)
        {
            DataSet боевойКлассификатор;
            // The resource name is looked up in the assembly of the runtime type, so it must match
            // a manifest resource embedded there.
            using (var ресурс = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            using (var файл = ExcelReaderFactory.CreateOpenXmlReader(ресурс))
                боевойКлассификатор = файл.AsDataSet();
            if (боевойКлассификатор == null)
                throw new Exception("Не удалось загрузить файл описания классов СКС");
            // Any failure while turning rows into records, such as a cell that is not a double, is
            // rethrown with the original as its inner exception.
            try
            {
                _rows = new List<ИКлассификацияПоказателяСКС>();
                FillRows(боевойКлассификатор.Tables[0]);
            }
            catch (Exception ex)
            {
                throw new Exception("Не удалось прочитать файл описания классов СКС", ex);
            }
        }
        
        public IEnumerable<ИКлассификацияПоказателяСКС> КлассификацияПоказателей
        {
            get { return _rows; }
        }

        /// <summary>
        /// Получить класс показателя согласно методике Сбербанка
        /// </summary>
        /// <param name="Показатель">Показатель</param>
        /// <returns>Класс показателя</returns>
        public Shared.КлассСКС ПолучитьКлассПоказателя(ИПоказательСКС Показатель)
        {
            // Exact, case-sensitive name match; First throws InvalidOperationException when the
            // workbook has no row for the indicator.
            var подходящийКлассификатор =
                КлассификацияПоказателей.First(запись => запись.Показатель == Показатель.Наименование);

            // Only the indicator named S uses the strict comparison; all others allow equality
            // with a threshold.
            return Показатель.Наименование != "S"
                ? ПолучитьКлассПоЗначению(Показатель, подходящийКлассификатор)
                : ПолучитьКслассКомпании(Показатель, подходящийКлассификатор);
        }

        private void FillRows(DataTable dataTable)
        {
            // Starts at index 3, so the first three rows of the sheet never become records.
            for (int i = 3; i < dataTable.Rows.Count; i++)
            {
                var строкаКлассификации = new КлассификацияСтрока(dataTable.Rows[i]);
                _rows.Add(строкаКлассификации);
            }
        }

        private Shared.КлассСКС ПолучитьКлассПоЗначению(ИПоказательСКС показатель, ИКлассификацияПоказателяСКС классификатор)
        {
            var параметры = показатель.ТипОрганизации == Shared.ТипОрганизации.Торговая
                ? классификатор.ПараметрыКлассаСКСТорговаяКомпания
                : классификатор.ПараметрыКлассаСКС;
            // With thresholds I = 1.0, II = 0.5, III = 0.0 and value 0.7, the candidates are II
            // and III, and the largest threshold, 0.5, gives II. If the value is below every
            // threshold, Max throws on the empty set; if two classes share the top threshold,
            // Single throws.
            var сравниваемыеЭлементы = параметры.Where(параметр => показатель.Значение >= параметр.Value);
            var максимальноеЗначение = сравниваемыеЭлементы.Max(п => п.Value);
            return сравниваемыеЭлементы.Single(п => п.Value == максимальноеЗначение).Key;
        }

        private Shared.КлассСКС ПолучитьКслассКомпании(ИПоказательСКС показатель, ИКлассификацияПоказателяСКС классификатор)
        {
            var параметры = показатель.ТипОрганизации == Shared.ТипОрганизации.Торговая
                ? классификатор.ПараметрыКлассаСКСТорговаяКомпания
                : классификатор.ПараметрыКлассаСКС;
            // Strict comparison: with the thresholds above and value 0.5, only III (0.0)
            // qualifies, because 0.5 is not greater than 0.5.
            var сравниваемыеЭлементы = параметры.Where(параметр => показатель.Значение > параметр.Value);
            var минимальноеЗначение = сравниваемыеЭлементы.Max(п => п.Value);
            return сравниваемыеЭлементы.Single(п => п.Value == минимальноеЗначение).Key;
        }

        #region Inner type: КлассификацияСтрока

        /// <summary>
        /// Column 0 is the indicator name; columns 1, 3 and 5 hold the general thresholds for I, II
        /// and III, and columns 2, 4 and 6 hold the trading ones.
        /// </summary>
        private class КлассификацияСтрока : ИКлассификацияПоказателяСКС
        {
            public КлассификацияСтрока(DataRow строка)
            {
                var данные = строка.ItemArray;

                // The as cast yields null when the cell is not a string, and such a row can never
                // match a name lookup.
                Показатель = данные[0] as string;

                ПараметрыКлассаСКС = new Dictionary<Shared.КлассСКС, double>();
                // The unboxing cast throws InvalidCastException for any cell that is not a double,
                // such as a blank cell or text.
                ПараметрыКлассаСКС[Shared.КлассСКС.I] = (double) данные[1];
                ПараметрыКлассаСКС[Shared.КлассСКС.II] = (double) данные[3];
                ПараметрыКлассаСКС[Shared.КлассСКС.III] = (double) данные[5];

                ПараметрыКлассаСКСТорговаяКомпания = new Dictionary<Shared.КлассСКС, double>();
                ПараметрыКлассаСКСТорговаяКомпания[Shared.КлассСКС.I] = (double) данные[2];
                ПараметрыКлассаСКСТорговаяКомпания[Shared.КлассСКС.II] = (double) данные[4];
                ПараметрыКлассаСКСТорговаяКомпания[Shared.КлассСКС.III] = (double) данные[6];
            }

            public string Показатель { get; private set; }

            public IDictionary<Shared.КлассСКС, double> ПараметрыКлассаСКС { get; private set; }

            public IDictionary<Shared.КлассСКС, double> ПараметрыКлассаСКСТорговаяКомпания { get; private set; }
        }

        #endregion
    }
}
