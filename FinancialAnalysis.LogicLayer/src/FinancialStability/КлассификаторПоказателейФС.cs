using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Описывает классификацию и интерпретацию показателей финансовой стабильности
    /// </summary>
    /// <remarks>
    /// Classificator of financial stability indicators
    /// </remarks>
    public class КлассификаторПоказателейФС
    {
        private class КлассификацияСтрока : ИКлассификацияПоказателя
        {
            public КлассификацияСтрока(DataRow строка)
            {
                Object[] массив = строка.ItemArray;

                Показатель = массив[0] as String;

                ПараметрыКлассаСтабильности = new Dictionary<КлассФС, Double>();
                ПараметрыКлассаСтабильности[КлассФС.I] = (Double)массив[1];
                ПараметрыКлассаСтабильности[КлассФС.II] = (Double)массив[2];
                ПараметрыКлассаСтабильности[КлассФС.III] = (Double)массив[3];
                ПараметрыКлассаСтабильности[КлассФС.IV] = (Double)массив[4];
                ПараметрыКлассаСтабильности[КлассФС.V] = (Double)массив[5];
                ПараметрыКлассаСтабильности[КлассФС.VI] = (Double)массив[6];
            }

            #region IКлассификацияПоказателя Members

            public String Показатель { get; private set; }
            public IDictionary<КлассФС, Double> ПараметрыКлассаСтабильности { get; private set; }

            #endregion
        }

        /// <summary>
		/// Construct an instance of classificator from the Excel file
		/// </summary>
		/// <remarks>
		/// Создает экземпляр классификатора из Excel-файла
		/// </remarks>
		/// <param name="путьФайлаОписания">Path to the resource with classification - путь к ресурсу, в котором находится описание</param>
		/// <exception cref="System.Exception">Not able to load the classification in any way - Невозможно загрузить описание, по любой причине</exception>
        public КлассификаторПоказателейФС(String путьФайлаОписания)
        {
            DataSet dataSet;
            // The path is a manifest resource name within this assembly, not a file path. A wrong
            // name yields a null stream.
            using (Stream потокДанных = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            using (Excel.IExcelDataReader reader = Excel.ExcelReaderFactory.CreateOpenXmlReader(потокДанных))
            {
                dataSet = reader.AsDataSet();
            }

            if (dataSet == null)
                throw new Exception("Не удалось загрузить файл описания классов финансовой стабильности");

            // Any row parsing error is wrapped, so callers see a single exception type with the
            // cause attached.
            try
            {
                _rows = new List<ИКлассификацияПоказателя>();
                FillRows(dataSet.Tables[0]);
            }
            catch (Exception ex)
            {
                throw new Exception("Не удалось прочитать файл описания классов финансовой стабильности", ex);
            }
        }

        private List<ИКлассификацияПоказателя> _rows;

        /// <summary>
        /// Gets the indicators' classification
        /// </summary>
        /// <remarks>
        /// Возвращает описание классификации показателей
        /// </remarks>
        public IEnumerable<ИКлассификацияПоказателя> КлассификацияПоказателей { get { return _rows; } }

        /// <summary>
        /// Return the class of the provided indicator
        /// </summary>
        /// <remarks>
        /// Возвращает класс для указанного показателя
        /// </remarks>
        /// <param name="Показатель">Indicator to get the class for - класс какого показателя нужно получить</param>
        /// <returns>Class of the provided indicator - класс указанного показателя</returns>
        public КлассФС ПолучитьКлассПоказателя(ИПоказательФС Показатель)
        {
            // The match uses the exact name. First throws if the spreadsheet has no row for this
            // indicator.
            ИКлассификацияПоказателя классификацияПоказателя = КлассификацияПоказателей.First(запись => запись.Показатель == Показатель.Наименование);
            return ПолучитьКлассПоБаллам(Показатель.Баллы, классификацияПоказателя);
        }

        /// <summary>
        /// Return the class of the provided indicators table
        /// </summary>
        /// <remarks>
        /// Возвращает класс указанной таблицы показателей
        /// </remarks>
        /// <param name="таблицаПоказателей">Indicators - таблица показателей</param>
        /// <returns>Class of the provided indicators table - класс указанной таблицы показателей</returns>
        public КлассФС ПолучитьКлассОрганизации(ИТаблицаПоказателейФС таблицаПоказателей)
        {
            // The overall class uses the row named "Итог", which holds thresholds for the sum of
            // the six indicator scores.
            ИКлассификацияПоказателя классификацияПоказателя = КлассификацияПоказателей.First(запись => запись.Показатель == "Итог");

            Double сумма = таблицаПоказателей.К1.Баллы;
            сумма += таблицаПоказателей.К2.Баллы;
            сумма += таблицаПоказателей.К3.Баллы;
            сумма += таблицаПоказателей.К4.Баллы;
            сумма += таблицаПоказателей.К5.Баллы;
            сумма += таблицаПоказателей.К6.Баллы;

            return ПолучитьКлассПоБаллам(сумма, классификацияПоказателя);
        }

        private void FillRows(DataTable dataTable)
        {
            // The first two sheet rows are headers and are skipped.
            for (Int32 i = 2; i < dataTable.Rows.Count; i++)
            {
                var row = new КлассификацияСтрока(dataTable.Rows[i]);
                _rows.Add(row);
            }
        }

        /// <summary>
        /// This returns the class with the highest threshold not above the score. For thresholds
        /// 10, 20 and 30 and a score of 25, it returns the class for 20. A score below every
        /// threshold throws from Max, and two classes sharing the winning threshold throw from
        /// Single.
        /// </summary>
        private КлассФС ПолучитьКлассПоБаллам(Double баллы, ИКлассификацияПоказателя классификатор)
        {
            var пары = классификатор.ПараметрыКлассаСтабильности.Where(параметр => баллы >= параметр.Value);
            var максимальныеБаллы = пары.Max(п => п.Value);
            return пары.Single(п => п.Value == максимальныеБаллы).Key;
        }
    }
}
