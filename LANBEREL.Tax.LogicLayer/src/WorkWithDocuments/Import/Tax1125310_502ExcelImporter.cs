/*
 * Imports rows of a spreadsheet section into tables of string cells and hands them back as JSON.
 * Each importer class follows the same path: Run shows a file picker, LoadExcel opens the chosen
 * .xls or .xlsx file and reads its first sheet into a DataSet, and GetData skips a fixed number of
 * leading rows and copies cells from position 1 onward into ColumnN properties. Run then checks
 * each cell against a per-column maximum length. Any failure on that path is published as a
 * DocumentErrorEvent on the UI thread, and Run returns the JSON for null instead of a table. The
 * importers differ in the table type, the starting row and the length limits, and one section also
 * trims a column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Excel;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using TORDALOR.Utility.Misc;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using File = System.IO.File;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{

    /// <summary>
    /// Handles the external action named Import1125310_502 by filling a Tax1125310_502Table from a
    /// spreadsheet whose rows carry sixteen string columns, Column1 to Column16.
    /// </summary>
    public class Tax1125310_502ExcelImporter : IExternalAction
    {
        /// <summary>
        /// Used only to publish DocumentErrorEvent when any step inside Run throws.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Supplies the file picker, whose result pairs a DialogResult in First with the chosen
        /// path in Second.
        /// </summary>
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Stores both dependencies as given, with no null check.
        /// </summary>
        public Tax1125310_502ExcelImporter(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Fixed identifier returned for this action; each importer in this file returns its own
        /// value.
        /// </summary>
        public string Name
        {
            get
            {
                return "Import1125310_502";
            }
        }

        /// <summary>
        /// Returns the JSON text of the validated table. It returns the JSON literal null when the
        /// dialog is not confirmed with OK or when any step throws.
        /// </summary>
        public string Run(string arg)
        {
            // Stays null unless every row passes validation, so a single failing cell discards the
            // whole import instead of returning part of the table.
            Tax1125310_502Table result = null;
            try
            {
                // The filter offers .xls and .xlsx files together under one entry; LoadExcel later
                // picks the reader from the extension.
                var filePathTuple = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                // Cancelling the dialog skips loading, validation and the error event, leaving
                // result null.
                if (filePathTuple.First == DialogResult.OK)
                {
                    // Format string whose two placeholders take the reported row and column of the
                    // first cell that fails a check below.
                    string errorMessage = "Длина строки не соответсвует формату! Строка {0} столбец {1}";
                    // Exceptions from opening or parsing the file propagate from here to the catch
                    // below.
                    Tax1125310_502Table table = LoadExcel(filePathTuple.Second);
                    // Pairs each row with its zero-based position i. The message reports i + 1,
                    // which counts imported rows, not sheet rows. Example: the first imported row
                    // has i = 0, came from DataTable row 9, and is reported as row 1.
                    foreach (var item in table.Rows.Select((value, i) => new { i, value }))
                    {
                        // Checks run row by row and column by column and stop at the first cell
                        // longer than its limit. Cells are never null here because GetData
                        // converts each one with ToString, and an empty cell held as DBNull
                        // becomes an empty string. Example: a 51-character Column1 in the third
                        // imported row throws with row 3, column 1.
                        if (item.value.Column1.Length > 50)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 1));
                        if (item.value.Column2.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 2));
                        if (item.value.Column3.Length > 2)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 3));
                        if (item.value.Column4.Length > 255)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 4));
                        if (item.value.Column5.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 5));
                        if (item.value.Column6.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 6));
                        if (item.value.Column7.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 7));
                        if (item.value.Column8.Length > 100)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 8));
                        if (item.value.Column9.Length > 3)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 9));
                        if (item.value.Column10.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 10));
                        if (item.value.Column11.Length > 12)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 11));
                        if (item.value.Column12.Length > 9)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 12));
                        if (item.value.Column13.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 13));
                        if (item.value.Column14.Length > 20)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 14));
                        if (item.value.Column15.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 15));
                        if (item.value.Column16.Length > 17)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 16));
                    }
                    // Reached only after every row passed, so result is either null or a fully
                    // validated table.
                    result = table;
                }
            }
            catch (Exception ex)
            {
                // Publishing goes through the UI dispatcher so subscribers of DocumentErrorEvent
                // run on the UI thread, whatever thread Run was called on.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(ex, "", () => { return; }));
                }));
            }
            // Newtonsoft.Json turns a null result into the text null; a table becomes an object
            // whose Rows array holds one object per row with Column1 to Column16 properties.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Opens the file read-only, chooses a reader by extension, reads the workbook into a
        /// DataSet and converts only its first table, so other sheets are ignored. Exceptions here
        /// are not wrapped and reach Run's catch with their own messages.
        /// </summary>
        private Tax1125310_502Table LoadExcel(string filePath)
        {
            // This File.Open overload requests no sharing, so the open fails with an IOException
            // when another process holds the file in a conflicting way. The stream is closed when
            // the method returns or throws.
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // Only the extension .xls, compared after lower-casing, selects the binary reader;
                // every other extension, .xlsx included, goes to the Open XML reader. Example:
                // REPORT.XLS yields .xls and gets the binary reader.
                using (IExcelDataReader reader = System.IO.Path.GetExtension(filePath).ToLower() == ".xls"
                    ? ExcelReaderFactory.CreateBinaryReader(stream)
                    : ExcelReaderFactory.CreateOpenXmlReader(stream))
                {
                    // Throws when the factory returns no reader; the resource text
                    // Import_CantLoadExcel becomes the message the error event carries.
                    if (reader == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    // AsDataSet reads each sheet into its own DataTable, in workbook order.
                    DataSet dataSet = reader.AsDataSet();
                    if (dataSet == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    // If the DataSet has no tables, Tables[0] throws IndexOutOfRangeException
                    // here, outside GetData's wrapping, so that exception's own message is what
                    // Run publishes.
                    return GetData(dataSet.Tables[0]);
                }
            }
        }

        /// <summary>
        /// Builds the table from DataTable row 9 onward and from item positions 1 to 16 of each
        /// row, so the first nine rows and the first column of the sheet never reach the result.
        /// </summary>
        private Tax1125310_502Table GetData(DataTable table)
        {
            try
            {
                var list = new List<Tax1125310_502Table.Tax1125310_502Row>();
                // Rows 0 to 8 are skipped as leading rows. Example: a DataTable with 12 rows
                // yields three table rows, from indices 9, 10 and 11. One with 9 rows or fewer
                // yields an empty table, which Run accepts and serializes with an empty Rows
                // array.
                for (int i = 9; i < table.Rows.Count; i++)
                {
                    var item = new Tax1125310_502Table.Tax1125310_502Row();
                    // Item position N fills ColumnN, so the column numbers Run reports match these
                    // positions. A row with fewer than 17 items throws IndexOutOfRangeException,
                    // which the catch below replaces.
                    item.Column1 = table.Rows[i].ItemArray[1].ToString();
                    item.Column2 = table.Rows[i].ItemArray[2].ToString();
                    item.Column3 = table.Rows[i].ItemArray[3].ToString();
                    item.Column4 = table.Rows[i].ItemArray[4].ToString();
                    item.Column5 = table.Rows[i].ItemArray[5].ToString();
                    item.Column6 = table.Rows[i].ItemArray[6].ToString();
                    item.Column7 = table.Rows[i].ItemArray[7].ToString();
                    item.Column8 = table.Rows[i].ItemArray[8].ToString();
                    item.Column9 = table.Rows[i].ItemArray[9].ToString();
                    item.Column10 = table.Rows[i].ItemArray[10].ToString();
                    item.Column11 = table.Rows[i].ItemArray[11].ToString();
                    item.Column12 = table.Rows[i].ItemArray[12].ToString();
                    item.Column13 = table.Rows[i].ItemArray[13].ToString();
                    item.Column14 = table.Rows[i].ItemArray[14].ToString();
                    item.Column15 = table.Rows[i].ItemArray[15].ToString();
                    item.Column16 = table.Rows[i].ItemArray[16].ToString();
                    list.Add(item);
                }
                // Run enumerates Rows for validation and the serializer enumerates it again, which
                // the array supports.
                return new Tax1125310_502Table(list.ToArray());
            }
            catch
            {
                // Any failure while copying cells is replaced by the Import_CantLoadExcel message,
                // so the original exception type and detail are not passed on.
                throw new Exception(Text.Import_CantLoadExcel);
            }
        }
    }

    /// <summary>
    /// Result type for the Import1125308_502 action. Rows is set once in the constructor and has no
    /// setter.
    /// </summary>
    public class Tax1125308_502Table
    {
        public Tax1125308_502Table(IEnumerable<Tax1125308_502Row> rows)
		{
            Rows = rows;
        }

        /// <summary>
        /// Exposes the sequence exactly as passed in; GetData passes an array.
        /// </summary>
        public IEnumerable<Tax1125308_502Row> Rows { get; }

        /// <summary>
        /// One imported sheet row. Column1 to Column15 come from item positions 1 to 15 and are
        /// length-checked in Tax1125308_502ExcelImporter.Run.
        /// </summary>
        public class Tax1125308_502Row
        {
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public string Column3 { get; set; }
            public string Column4 { get; set; }
            public string Column5 { get; set; }
            public string Column6 { get; set; }
            public string Column7 { get; set; }
            public string Column8 { get; set; }
            public string Column9 { get; set; }
            public string Column10 { get; set; }
            public string Column11 { get; set; }
            public string Column12 { get; set; }
            public string Column13 { get; set; }
            public string Column14 { get; set; }
            public string Column15 { get; set; }
        }
    }

    /// <summary>
    /// Same flow as the Import1125310_502 importer, producing a Tax1125308_502Table with fifteen
    /// columns, its own length limits, and data starting at DataTable row 7.
    /// </summary>
    public class Tax1125308_502ExcelImporter : IExternalAction
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IDialogService _dialogService;

        public Tax1125308_502ExcelImporter(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        public string Name
        {
            get
            {
                return "Import1125308_502";
            }
        }

        /// <summary>
        /// Returns JSON for the validated table. On cancel or any error it returns the text null,
        /// and errors are also published through DocumentErrorEvent.
        /// </summary>
        public string Run(string arg)
        {
            Tax1125308_502Table result = null;
            try
            {
                var filePathTuple = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (filePathTuple.First == DialogResult.OK)
                {
                    string errorMessage = "Длина строки не соответсвует формату! Строка {0} столбец {1}";
                    Tax1125308_502Table table = LoadExcel(filePathTuple.Second);
                    // Reported row numbers count imported rows: i = 0 is DataTable row 7 and is
                    // shown as row 1.
                    foreach (var item in table.Rows.Select((value, i) => new { i, value }))
                    {
                        // These limits differ from the other sections; Column1 and Column2 allow
                        // at most 4 characters. Example: a cell whose text is 12345 in Column2 of
                        // the first imported row fails with row 1, column 2.
                        if (item.value.Column1.Length > 4)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 1));
                        if (item.value.Column2.Length > 4)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 2));
                        if (item.value.Column3.Length > 50)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 3));
                        if (item.value.Column4.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 4));
                        if (item.value.Column5.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 5));
                        if (item.value.Column6.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 6));
                        if (item.value.Column7.Length > 8)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 7));
                        if (item.value.Column8.Length > 6)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 8));
                        if (item.value.Column9.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 9));
                        if (item.value.Column10.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 10));
                        if (item.value.Column11.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 11));
                        if (item.value.Column12.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 12));
                        if (item.value.Column13.Length > 2)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 13));
                        if (item.value.Column14.Length > 17)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 14));
                        if (item.value.Column15.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 15));
                    }
                    result = table;
                }
            }
            catch (Exception ex)
            {
                // Error publishing goes through the UI dispatcher, as in the other importers.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(ex, "", () => { return; }));
                }));
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Same steps as the other LoadExcel methods: the reader is chosen by the lower-cased
        /// extension and only the first sheet is used.
        /// </summary>
        private Tax1125308_502Table LoadExcel(string filePath)
        {
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                using (IExcelDataReader reader = System.IO.Path.GetExtension(filePath).ToLower() == ".xls"
                    ? ExcelReaderFactory.CreateBinaryReader(stream)
                    : ExcelReaderFactory.CreateOpenXmlReader(stream))
                {
                    if (reader == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    DataSet dataSet = reader.AsDataSet();
                    if (dataSet == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    return GetData(dataSet.Tables[0]);
                }
            }
        }

        /// <summary>
        /// Reads item positions 1 to 15 from DataTable row 7 onward, so each row needs at least 16
        /// items. Shorter rows or any other copying failure end in the Import_CantLoadExcel
        /// message.
        /// </summary>
        private Tax1125308_502Table GetData(DataTable table)
        {
            try
            {
                var list = new List<Tax1125308_502Table.Tax1125308_502Row>();
                // Example: a DataTable of 10 rows yields table rows from indices 7, 8 and 9.
                for (int i = 7; i < table.Rows.Count; i++)
                {
                    var item = new Tax1125308_502Table.Tax1125308_502Row();
                    item.Column1 = table.Rows[i].ItemArray[1].ToString();
                    item.Column2 = table.Rows[i].ItemArray[2].ToString();
                    item.Column3 = table.Rows[i].ItemArray[3].ToString();
                    item.Column4 = table.Rows[i].ItemArray[4].ToString();
                    item.Column5 = table.Rows[i].ItemArray[5].ToString();
                    item.Column6 = table.Rows[i].ItemArray[6].ToString();
                    item.Column7 = table.Rows[i].ItemArray[7].ToString();
                    item.Column8 = table.Rows[i].ItemArray[8].ToString();
                    item.Column9 = table.Rows[i].ItemArray[9].ToString();
                    item.Column10 = table.Rows[i].ItemArray[10].ToString();
                    item.Column11 = table.Rows[i].ItemArray[11].ToString();
                    item.Column12 = table.Rows[i].ItemArray[12].ToString();
                    item.Column13 = table.Rows[i].ItemArray[13].ToString();
                    item.Column14 = table.Rows[i].ItemArray[14].ToString();
                    item.Column15 = table.Rows[i].ItemArray[15].ToString();
                    list.Add(item);
                }
                return new Tax1125308_502Table(list.ToArray());
            }
            catch
            {
                throw new Exception(Text.Import_CantLoadExcel);
            }
        }
    }

    /// <summary>
    /// Result type for the Import1125309_502 action, with seventeen string cells per row. Rows is
    /// set once through the constructor.
    /// </summary>
    public class Tax1125309_502Table
    {
        public Tax1125309_502Table(IEnumerable<Tax1125309_502Row> rows)
		{
            Rows = rows;
        }

        public IEnumerable<Tax1125309_502Row> Rows { get; }

        public class Tax1125309_502Row
        {
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public string Column3 { get; set; }
            public string Column4 { get; set; }
            public string Column5 { get; set; }
            public string Column6 { get; set; }
            public string Column7 { get; set; }
            public string Column8 { get; set; }
            public string Column9 { get; set; }
            public string Column10 { get; set; }
            public string Column11 { get; set; }
            public string Column12 { get; set; }
            public string Column13 { get; set; }
            public string Column14 { get; set; }
            public string Column15 { get; set; }
            public string Column16 { get; set; }
            public string Column17 { get; set; }
        }
    }

    /// <summary>
    /// Same flow as the other importers, producing a Tax1125309_502Table with seventeen columns and
    /// data starting at DataTable row 5. GetData also trims Column8.
    /// </summary>
    public class Tax1125309_502ExcelImpoter : IExternalAction
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly IDialogService _dialogService;

        public Tax1125309_502ExcelImpoter(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        public string Name
        {
            get
            {
                return "Import1125309_502";
            }
        }

        /// <summary>
        /// Returns JSON for the validated table. On cancel or any error it returns the text null,
        /// and errors are also published through DocumentErrorEvent.
        /// </summary>
        public string Run(string arg)
        {
            Tax1125309_502Table result = null;
            try
            {
                var filePathTuple = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (filePathTuple.First == DialogResult.OK)
                {
                    string errorMessage = "Длина строки не соответсвует формату! Строка {0} столбец {1}";
                    Tax1125309_502Table table = LoadExcel(filePathTuple.Second);
                    // i = 0 corresponds to DataTable row 5 and is reported as row 1.
                    foreach (var item in table.Rows.Select((value, i) => new { i, value }))
                    {
                        if (item.value.Column1.Length > 50)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 1));
                        if (item.value.Column2.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 2));
                        if (item.value.Column3.Length > 2000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 3));
                        if (item.value.Column4.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 4));
                        if (item.value.Column5.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 5));
                        if (item.value.Column6.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 6));
                        if (item.value.Column7.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 7));
                        // Column8 may hold at most 3 characters, and GetData has already cut
                        // 23-character values down. Example: a 23-character value arrives as its
                        // last 3 characters and passes, while a 4-character value fails with
                        // column 8.
                        if (item.value.Column8.Length > 3)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 8));
                        if (item.value.Column9.Length > 500)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 9));
                        if (item.value.Column10.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 10));
                        if (item.value.Column11.Length > 2)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 11));
                        if (item.value.Column12.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 12));
                        if (item.value.Column13.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 13));
                        if (item.value.Column14.Length > 10)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 14));
                        if (item.value.Column15.Length > 1000)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 15));
                        if (item.value.Column16.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 16));
                        if (item.value.Column17.Length > 1)
                            throw new Exception(string.Format(errorMessage, item.i + 1, 17));
                    }
                    result = table;
                }
            }
            catch (Exception ex)
            {
                // Error publishing goes through the UI dispatcher, as in the other importers.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(ex, "", () => { return; }));
                }));
            }
            return JsonConvert.SerializeObject(result);
        }

        private Tax1125309_502Table LoadExcel(string filePath)
        {
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                using (IExcelDataReader reader = System.IO.Path.GetExtension(filePath).ToLower() == ".xls"
                    ? ExcelReaderFactory.CreateBinaryReader(stream)
                    : ExcelReaderFactory.CreateOpenXmlReader(stream))
                {
                    if (reader == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    DataSet dataSet = reader.AsDataSet();
                    if (dataSet == null)
                        throw new Exception(Text.Import_CantLoadExcel);
                    return GetData(dataSet.Tables[0]);
                }
            }
        }

        /// <summary>
        /// Reads item positions 1 to 17 from DataTable row 5 onward, so each row needs at least 18
        /// items. Any failure becomes the Import_CantLoadExcel message.
        /// </summary>
        private Tax1125309_502Table GetData(DataTable table)
        {
            try
            {
                var list = new List<Tax1125309_502Table.Tax1125309_502Row>();
                // Example: a 7-row DataTable yields table rows from indices 5 and 6.
                for (int i = 5; i < table.Rows.Count; i++)
                {
                    var item = new Tax1125309_502Table.Tax1125309_502Row();
                    item.Column1 = table.Rows[i].ItemArray[1].ToString();
                    item.Column2 = table.Rows[i].ItemArray[2].ToString();
                    item.Column3 = table.Rows[i].ItemArray[3].ToString();
                    item.Column4 = table.Rows[i].ItemArray[4].ToString();
                    item.Column5 = table.Rows[i].ItemArray[5].ToString();
                    item.Column6 = table.Rows[i].ItemArray[6].ToString();
                    item.Column7 = table.Rows[i].ItemArray[7].ToString();
                    item.Column8 = table.Rows[i].ItemArray[8].ToString();
                    item.Column9 = table.Rows[i].ItemArray[9].ToString();
                    item.Column10 = table.Rows[i].ItemArray[10].ToString();
                    item.Column11 = table.Rows[i].ItemArray[11].ToString();
                    item.Column12 = table.Rows[i].ItemArray[12].ToString();
                    item.Column13 = table.Rows[i].ItemArray[13].ToString();
                    item.Column14 = table.Rows[i].ItemArray[14].ToString();
                    item.Column15 = table.Rows[i].ItemArray[15].ToString();
                    item.Column16 = table.Rows[i].ItemArray[16].ToString();
                    item.Column17 = table.Rows[i].ItemArray[17].ToString();
                    // Only values exactly 23 characters long are trimmed. Substring(20) keeps the
                    // characters from index 20 onward, which are the last three. Values of any
                    // other length pass unchanged to the length check in Run.
                    if (item.Column8.Length == 23)
					{
                        item.Column8 = item.Column8.Substring(20);
					}
                    list.Add(item);
                }
                return new Tax1125309_502Table(list.ToArray());
            }
            catch
            {
                throw new Exception(Text.Import_CantLoadExcel);
            }
        }
    }

    /// <summary>
    /// Holds rows of eleven string cells, Column1 to Column11. Rows is set once through the
    /// constructor and exposed unchanged.
    /// </summary>
    public class Tax1125312_502Table
    {
        public Tax1125312_502Table(IEnumerable<Tax1125312_502Row> rows)
        {
            Rows = rows;
        }

        public IEnumerable<Tax1125312_502Row> Rows { get; }

        public class Tax1125312_502Row
        {
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public string Column3 { get; set; }
            public string Column4 { get; set; }
            public string Column5 { get; set; }
            public string Column6 { get; set; }
            public string Column7 { get; set; }
            public string Column8 { get; set; }
            public string Column9 { get; set; }
            public string Column10 { get; set; }
            public string Column11 { get; set; }
        }

    }
}
