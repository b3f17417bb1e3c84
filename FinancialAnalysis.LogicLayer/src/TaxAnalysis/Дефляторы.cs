using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Excel;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Коэффициенты-дефляторы по годам, прочитанные из файла описания
    /// </summary>
    public abstract class Дефляторы
    {
        /// <summary>
        /// Инициализировать экземпляр класса
        /// </summary>
        /// <param name="путьФайлаОписания">путь к файлу описания</param>
        public Дефляторы(string путьФайлаОписания)
        {
            // The description file is an embedded xlsx resource of the concrete subclass's
            // assembly; the first sheet has a header row, then a year and its coefficient a row.
            DataSet dataSet;
            using (var stream = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            {
                using (var excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream))
                {
                    dataSet = excelReader.AsDataSet();
                }
            }

            try
            {
                Коэффициенты = dataSet.Tables[0].Rows.Cast<DataRow>().Skip(1)
                    .Select(строка => (ИДефлятор)new Дефлятор(Convert.ToInt32(строка.ItemArray[0]), (double)строка.ItemArray[1]))
                    .ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Не удалось прочитать файл описания дефляторов {0}", путьФайлаОписания), ex);
            }
        }

        /// <summary>
        /// Коэффициенты по годам
        /// </summary>
        public IEnumerable<ИДефлятор> Коэффициенты { get; private set; }

        /// <summary>
        /// Коэффициент для года, или null, если его нет
        /// </summary>
        public ИДефлятор ПолучитьДефляторДляГода(int год)
        {
            return Коэффициенты.FirstOrDefault(д => д.Год == год);
        }

        private class Дефлятор : ИДефлятор
        {
            public Дефлятор(int год, double коэффициент)
            {
                Год = год;
                Коэффициент = коэффициент;
            }

            public int Год { get; private set; }

            public double Коэффициент { get; private set; }
        }
    }
}
