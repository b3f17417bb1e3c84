// Replacement for ExcelDataReader 2.x (namespace Excel), which no registry here serves: the reader
// factory and the data set reading that the importers use, handing on to the served
// ExcelDataReader 3.6.0.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    /// <summary>
    /// A reader of a workbook's sheets.
    /// </summary>
    public interface IExcelDataReader : IDisposable
    {
        /// <summary>
        /// Reads every sheet into a table of the data set, one table row a sheet row; the columns
        /// are named Column1, Column2, ...
        /// </summary>
        DataSet AsDataSet();
    }

    /// <summary>
    /// Creates the reader of a workbook format.
    /// </summary>
    public static class ExcelReaderFactory
    {
        /// <summary>
        /// A reader of a binary (.xls) workbook.
        /// </summary>
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new WorkbookReader(global::ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(fileStream));
        }

        /// <summary>
        /// A reader of an Open XML (.xlsx) workbook.
        /// </summary>
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new WorkbookReader(global::ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream));
        }

        private sealed class WorkbookReader : IExcelDataReader
        {
            private readonly global::ExcelDataReader.IExcelDataReader _reader;

            public WorkbookReader(global::ExcelDataReader.IExcelDataReader reader)
            {
                _reader = reader;
            }

            public DataSet AsDataSet()
            {
                var dataSet = new DataSet();
                do
                {
                    var table = new DataTable(_reader.Name);
                    while (_reader.Read())
                    {
                        while (table.Columns.Count < _reader.FieldCount)
                        {
                            table.Columns.Add("Column" + (table.Columns.Count + 1), typeof(object));
                        }
                        var row = table.NewRow();
                        for (int i = 0; i < _reader.FieldCount; i++)
                        {
                            row[i] = _reader.GetValue(i) ?? DBNull.Value;
                        }
                        table.Rows.Add(row);
                    }
                    dataSet.Tables.Add(table);
                }
                while (_reader.NextResult());
                return dataSet;
            }

            public void Dispose()
            {
                _reader.Dispose();
            }
        }
    }
}
