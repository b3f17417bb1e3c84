/*
 * Loads the value levels of the stability coefficients, either from a spreadsheet embedded in the
 * assembly or from rows supplied ready made, and keeps them as a list of parameter rows. Callers
 * look up a coefficient's row by name and turn a value into points with ПосчитатьБаллы.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace FinancialAnalysis.LogicLayer.FinancialStability
{
    /// <summary>
    /// Уровни значений показателей финансовой стабильности, загружаемые из встроенной таблицы:
    /// показатель, рейтинг (наибольшие баллы), верхний и нижний критерии, шаг снижения значения и
    /// баллы, снимаемые за каждый шаг.
    /// </summary>
    public class УровеньПоказателейФС
    {
        private class ПараметрыСтрока : ИПараметрыПоказателя
        {
            public ПараметрыСтрока(DataRow строка)
            {
                Object[] массив = строка.ItemArray;
                Показатель = массив[0] as String;
                Рейтинг = Convert.ToDouble(массив[1]);
                МаксимальныКритерий = Convert.ToDouble(массив[2]);
                МинимальныйКритерий = Convert.ToDouble(массив[3]);
                Снижение = Convert.ToDouble(массив[4]);
                БаллыСнижения = Convert.ToDouble(массив[5]);
            }

            public String Показатель { get; private set; }
            public Double Рейтинг { get; private set; }
            public Double МаксимальныКритерий { get; private set; }
            public Double МинимальныйКритерий { get; private set; }
            public Double Снижение { get; private set; }
            public Double БаллыСнижения { get; private set; }
        }

        private readonly List<ИПараметрыПоказателя> _rows;

        public УровеньПоказателейФС(String путьФайлаОписания)
        {
            DataSet dataSet;
            // The path names a manifest resource of this assembly, not a file on disk, and that
            // resource is read as an Open XML workbook.
            using (Stream потокДанных = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            using (Excel.IExcelDataReader reader = Excel.ExcelReaderFactory.CreateOpenXmlReader(потокДанных))
            {
                dataSet = reader.AsDataSet();
            }
            if (dataSet == null)
                throw new Exception("Не удалось загрузить файл уровней показателей финансовой стабильности");
            try
            {
                // The first sheet row is a header.
                _rows = dataSet.Tables[0].Rows.Cast<DataRow>().Skip(1).Select(r => (ИПараметрыПоказателя)new ПараметрыСтрока(r)).ToList();
            }
            catch (Exception ex)
            {
                // Any row failure, a conversion error included, is rethrown with the original as
                // the inner exception, and no partial list is kept.
                throw new Exception("Не удалось прочитать файл уровней показателей финансовой стабильности", ex);
            }
        }

        public УровеньПоказателейФС(IEnumerable<ИПараметрыПоказателя> параметры)
        {
            _rows = параметры.ToList();
        }

        public IEnumerable<ИПараметрыПоказателя> ПараметрыПоказателей { get { return _rows; } }

        public ИПараметрыПоказателя ПолучитьПараметры(String показатель)
        {
            // The first row with a matching name wins, so later duplicates are ignored. A missing
            // name throws InvalidOperationException.
            return _rows.First(запись => запись.Показатель == показатель);
        }

        /// <summary>
        /// Баллы показателя: рейтинг при значении не ниже верхнего критерия, 0 ниже нижнего,
        /// между ними рейтинг за вычетом баллов снижения за каждый начатый шаг снижения.
        /// </summary>
        public Double ПосчитатьБаллы(ИПараметрыПоказателя параметры, Double значение)
        {
            // NaN and values below the lower criterion score zero. A value exactly at the lower
            // criterion still goes through the step count.
            if (Double.IsNaN(значение) || значение < параметры.МинимальныйКритерий)
                return 0;
            if (значение >= параметры.МаксимальныКритерий)
                return параметры.Рейтинг;
            // Example: rating 20, upper 1.0, lower 0.5, step 0.1 and 4 points a step. A value of
            // 0.85 gives 1.5 steps, rounded up to 2, so the score is 20 − 8 = 12. Rounding to six
            // digits first keeps floating error such as 3.0000000000000004 from counting as an
            // extra step.
            var шаги = Math.Ceiling(Math.Round((параметры.МаксимальныКритерий - значение) / параметры.Снижение, 6));
            // Max stops the result from going below zero when the steps would take away more than
            // the rating.
            return Math.Max(0, параметры.Рейтинг - шаги * параметры.БаллыСнижения);
        }
    }
}
