/*
 * Loads tax threshold parameters from an Excel workbook embedded as a manifest resource and
 * answers lookups by parameter name, optionally requiring rows flagged for ИП. The first sheet
 * holds the general parameters, and each further sheet is named by a year and holds that year's
 * set. A data row becomes a numeric or a logical parameter depending on whether its value cell
 * reads as a double. Year-aware lookups fall back to the general sheet when the year has no sheet
 * of its own; the two-argument lookups consult only the general sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Excel;
using FinancialAnalysis.LogicLayer.ENVD;
using FinancialAnalysis.LogicLayer.Extensions;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Holds the logical and numeric rows read from one worksheet.
    /// </summary>
    class ИнформацияОПараметрах
    {
        public ИнформацияОПараметрах(IEnumerable<ИПарамер<bool>> boolRows, IEnumerable<ИПарамер<double>> doubleRows)
        {
            BoolRows = boolRows;
            DoubleRows = doubleRows;
        }

        public IEnumerable<ИПарамер<bool>> BoolRows { get; private set; }
        public IEnumerable<ИПарамер<double>> DoubleRows { get; private set; }
    }

    public abstract class Параметры
    {
        #region Fields

        private ИнформацияОПараметрах _общиеПараметры;
        /// <summary>
        /// Keyed by the integer parsed from each sheet name after the first.
        /// </summary>
        private IDictionary<int, ИнформацияОПараметрах> _параметрыПоГодам;

        #endregion


        /// <summary>
        /// Инициализировать экземпляр класса
        /// </summary>
        /// <param name="путьФайлаОписания">путь к файлу описания</param>
        public Параметры(string путьФайлаОписания)
        {
            _параметрыПоГодам = new Dictionary<int, ИнформацияОПараметрах>();

            DataSet dataSet;

            // The resource is looked up in the concrete subclass's assembly, because GetType()
            // returns the derived type.
            using (var stream = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            {
                using (var excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))
                {
                    dataSet = excelReader.AsDataSet();
                }
            }

            if (dataSet == null)
            {
                throw new Exception(String.Format("Не удалось загрузить файл описания параметров {0}", путьФайлаОписания));
            }

            try
            {
                var boolRows = new List<ИПарамер<bool>>();
                var doubleRows = new List<ИПарамер<double>>();

                FillRows(dataSet.Tables[0], boolRows, doubleRows);

                _общиеПараметры = new ИнформацияОПараметрах(boolRows, doubleRows);

                // Starts at 1 because table 0 is the general sheet. For example, sheets named
                // "2015" and "2016" give keys 2015 and 2016.
                for (var i = 1; i < dataSet.Tables.Count; i++)
                {
                    var table = dataSet.Tables[i];

                    boolRows = new List<ИПарамер<bool>>();
                    doubleRows = new List<ИПарамер<double>>();

                    FillRows(table, boolRows, doubleRows);

                    // A sheet name that is not an integer, or two sheets with the same year,
                    // throws here; the error is rewrapped below with the resource name.
                    _параметрыПоГодам.Add(int.Parse(table.TableName),
                        new ИнформацияОПараметрах(boolRows, doubleRows));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Не удалось прочитать файл описания параметров {0}", путьФайлаОписания), ex);
            }
        }

        private void FillRows(DataTable table, ICollection<ИПарамер<bool>> boolParams, ICollection<ИПарамер<double>> doubleParams)
        {
            // Row 0 is skipped as the header row.
            for (var i = 1; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];

                // Only a value cell read as double makes a numeric row. Any other cell, text or
                // empty, makes a logical row, whose value must then be Да or Нет.
                if (row.ItemArray[1] is double)
                {
                    doubleParams.Add(new ЧисловаяСтрока(row));
                }
                else
                {
                    boolParams.Add(new ЛогическаяСтрока(row));
                }
            }
        }

        /// <summary>
        /// With ип true, only rows flagged for ИП match. With ип false the flag is ignored and the
        /// first row with that name wins. Returns null when nothing matches.
        /// </summary>
        public ИПарамер<bool> ПолучитьЛогическийПараметр(string параметр,bool ип)
        {
            return
                ип 
                    ? _общиеПараметры.BoolRows.Where(п => п.Параметр == параметр && п.УказываетсяДляИП ==  ип).FirstOrDefault()
                    : _общиеПараметры.BoolRows.Where(п => п.Параметр == параметр).FirstOrDefault();
        }
        public ИПарамер<double> ПолучитьЧисловойПараметр(string параметр, bool ип)
        {
            return
                ип
                    ? _общиеПараметры.DoubleRows.Where(п => п.Параметр == параметр && п.УказываетсяДляИП == ип).FirstOrDefault()
                    : _общиеПараметры.DoubleRows.Where(п => п.Параметр == параметр).FirstOrDefault();
        }
        public ИПарамер<bool> ПолучитьЛогическийПараметр(string параметр, bool ип, int year)
        {
            // A year without its own sheet uses the general parameters. For example, asking for
            // 2017 when only 2015 and 2016 sheets exist reads the first sheet.
            var info = _параметрыПоГодам.ContainsKey(year) ? _параметрыПоГодам[year] : _общиеПараметры;

            // Applies the same ИП flag rule as the two-argument lookups, written as one condition.
            return info.BoolRows.Where(п => п.Параметр == параметр && (!ип || п.УказываетсяДляИП)).FirstOrDefault();
        }

        public ИПарамер<double> ПолучитьЧисловойПараметр(string параметр, bool ип, int year)
        {
            var info = _параметрыПоГодам.ContainsKey(year) ? _параметрыПоГодам[year] : _общиеПараметры;

            return info.DoubleRows.Where(п => п.Параметр == параметр && (!ип || п.УказываетсяДляИП)).FirstOrDefault();
        }

        #region Nested classes

        /// <summary>
        /// Columns are read by position: 0 is the name, 1 the value, and 2 the Да/Нет flag for ИП.
        /// </summary>
        private abstract class БазоваяСтрока<Тип> : ИПарамер<Тип>
        {
            protected abstract Тип ПолучитьЗначение(object значение);

            public БазоваяСтрока(DataRow строка)
            {
                var столбцы = строка.ItemArray;

                Параметр = столбцы[0] as string;
                Значение = ПолучитьЗначение(столбцы[1]);
                УказываетсяДляИП = ПолучитьВысказывание(столбцы[2]);
            }

            public string Параметр { get; private set; }
            public Тип Значение { get; private set; }
            public bool УказываетсяДляИП { get; private set; }

            /// <summary>
            /// Accepts exactly "Да" or "Нет"; anything else throws. Because FillRows runs inside
            /// the constructor's try, that exception aborts loading.
            /// </summary>
            protected bool ПолучитьВысказывание(object значение)
            {
                var ыы = значение as string;

                if (ыы == "Да")
                {
                    return true;
                }
                if (ыы == "Нет")
                {
                    return false;
                }

                throw new IndexOutOfRangeException(String.Format("Не возможно преобразовать {0} в bool", ыы));
            }

        }

        private class ЛогическаяСтрока : БазоваяСтрока<bool>, ИПарамер<bool>
        {

            public ЛогическаяСтрока(DataRow строка)
                : base(строка)
            {
            }

            protected override bool ПолучитьЗначение(object значение)
            {
                return ПолучитьВысказывание(значение);
            }

        }

        private class ЧисловаяСтрока : БазоваяСтрока<double>, ИПарамер<double>
        {
            public ЧисловаяСтрока(DataRow строка)
                : base(строка)
            {
            }

            protected override double ПолучитьЗначение(object значение)
            {
                // The cast holds because FillRows builds this row only when the value cell is a
                // double.
                return (double)значение;
            }
        }
        
        #endregion

    }
}
