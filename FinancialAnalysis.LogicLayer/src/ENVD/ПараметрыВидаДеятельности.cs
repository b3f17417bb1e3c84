/*
 * Loads ЕНВД activity-type parameters from an Excel workbook in the assembly's embedded resources.
 * The first sheet is read into a DataSet, then each row after the first becomes a Строка holding
 * the activity code, a number and a string. Lookups by activity code search that in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Excel;
using System.Data.SqlClient;
using LANBEREL.Repository.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // описание параметров видов деятельности для расчета ЕНВД
    public class ПараметрыВидаДеятельности
    {
        private List<ИПараметрВидаДеятельности> _rows;

        public ПараметрыВидаДеятельности(string путьФайлаОписания)
        {
            DataSet параметры;
            // The argument is a manifest resource name inside this assembly, not a disk path.
            using (var поток = GetType().Assembly.GetManifestResourceStream(путьФайлаОписания))
            {
                using (var excelReader = ExcelReaderFactory.CreateOpenXmlReader(поток))
                {
                    параметры = excelReader.AsDataSet();
                }
            }
            
            if (параметры == null)
            {
                throw new Exception(
                    string.Format(
                        "Не удалось загрузить файл описания параметров ВПД путь: {0}",
                        путьФайлаОписания));
            }

            try
            {
                _rows = new List<ИПараметрВидаДеятельности>();
                // Only the first sheet is parsed, and any conversion error in a row is rethrown
                // with the resource name and the original as inner exception.
                FillRows(параметры.Tables[0]);
            }
            catch (Exception ошибка)
            {
                throw new Exception(string.Format("Не удалось прочитать файл описания параметров ВПД {0}",
                                                  путьФайлаОписания), ошибка);
            }
        }


        private void FillRows(DataTable table)
        {
            // берется от 1 строки, т.к. первая - шаблона, там паарсить нечего
            for (int i = 1; i < table.Rows.Count; i++)
            {
                var строка = new Строка(table.Rows[i]);
                _rows.Add(строка);
            }           
        }

        // коды параметров деятельности
        // с комментированием параметров для использования в программе
        public IEnumerable<ИПараметрВидаДеятельности> Параметры
        {
            get { return _rows; }
        }

        public ИПараметрВидаДеятельности ПолучитьПараметрДляВида(byte кодВида)
        {
            // Returns the first row whose ВПД matches, or null when none does, so a duplicated
            // code resolves to the earlier row.
            return Параметры.Where(п => п.ВПД == кодВида).FirstOrDefault();
        }





        // Перечитанная строка из файла описаний
        private class Строка : ИПараметрВидаДеятельности
        {
            public Строка(DataRow строка)
            {
                var поля = строка.ItemArray;
                // Excel cells usually arrive as double, so 5.0 converts to byte 5; a value above
                // 255 throws OverflowException, which the constructor wraps.
                ВПД = (byte) Convert.ChangeType(поля[0], typeof(byte));
                БД = (int) Convert.ChangeType(поля[1], typeof(int));
                // A plain cast, so the third cell must hold text; an empty cell comes through as
                // DBNull and the cast fails.
                ФП = (string) поля[2];
            }

            public byte ВПД { get; private set; }

            public int БД { get; private set; }

            public string ФП { get; private set; }
        }
    }
}
