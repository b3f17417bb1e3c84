/*
 * Lets the user pick an Excel workbook, reads its first sheet into a table of eleven text columns,
 * checks each column against a maximum length, and returns the table as JSON. Run is the entry
 * point. LoadExcel picks the binary or the Open XML reader by file extension, and GetData skips
 * the first four rows. Any exception, including a failed length check, is published as a
 * DocumentErrorEvent on the UI thread. If the dialog is cancelled or an error occurs, Run returns
 * the JSON for null.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Excel;
using TORDALOR.Utility.Misc;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using File = System.IO.File;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using Tax1125312_502Row = LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Tax1125312_502Table.Tax1125312_502Row;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Tax1125312_502ExcelImpoter : IExternalAction
    {
        readonly Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;
        readonly IDialogService _dialogService;

        public Tax1125312_502ExcelImpoter(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Identifier of this action under the IExternalAction contract.
        /// </summary>
        public string Name
        {
            get {return "Import1125312_502";}
        }

        public string Run(string arg)
        {
            Tax1125312_502Table res = null;
            try
            {
                // First holds the dialog result and Second holds the chosen path.
                var fileName = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (fileName.First == DialogResult.OK)
                {
                    const string lengthOfStringIsNotValidMessage = "Длина строки не соответсвует формату! Строка {0} столбец {1}";

                    var importTable = LoadExcel(fileName.Second);
                    // The index is zero-based and counts data rows only. The first row read, sheet
                    // row index 4, is reported as row 1.
                    foreach (var rowWithIndex in importTable.Rows.Select((value, i) => new {i, value}))
                    {
                        // Limits: 50 characters for column 1, 1000 for column 2 and 17 for columns
                        // 3 to 11. The first violation throws, so at most one error is reported.
                        if (rowWithIndex.value.Column1.Length > 50)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 1));
                        }
                        
                        if (rowWithIndex.value.Column2.Length > 1000)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 2));
                        }

                        if (rowWithIndex.value.Column3.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 3));
                        }

                        if (rowWithIndex.value.Column4.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 4));
                        }

                        if (rowWithIndex.value.Column5.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 5));
                        }

                        if (rowWithIndex.value.Column6.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 6));
                        }

                        if (rowWithIndex.value.Column7.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 7));
                        }

                        if (rowWithIndex.value.Column8.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 8));
                        }

                        if (rowWithIndex.value.Column9.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 9));
                        }

                        if (rowWithIndex.value.Column10.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 10));
                        }

                        if (rowWithIndex.value.Column11.Length > 17)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 11));
                        }
                    }

                    // Assigned only after every row passes, so a partly valid table is never
                    // returned.
                    res = importTable;
                }
            }
            catch (Exception ex)
            {
                // Publishes the error through the UI dispatcher so the event is raised on the UI
                // thread.
                UIThreadDispatcher.Instance.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(
                    () =>
                    {
                        _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(ex, "", () =>
                        {}));
                    }));
            }

            // When res is null the result is the JSON literal "null".
            return Newtonsoft.Json.JsonConvert.SerializeObject(res);
        }

        Tax1125312_502Table LoadExcel(string filePath)
        {
            using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // The extension check ignores case. Any extension other than .xls, including
                // .xlsx, goes to the Open XML reader.
                using (var excelReader = Path.GetExtension(filePath).ToLower() == ".xls"
                                             ? ExcelReaderFactory.CreateBinaryReader(fs)
                                             : ExcelReaderFactory.CreateOpenXmlReader(fs))
                {
                    if (excelReader == null)
                    {
                        throw new Exception(Text.Import_CantLoadExcel);
                    }
                    
                    var data = excelReader.AsDataSet();
                    if (data == null)
                    {
                        throw new Exception(Text.Import_CantLoadExcel);
                    }

                    // Only the first worksheet is read; any other sheets are ignored.
                    return GetData(data.Tables[0]);
                }
            }
        }

        Tax1125312_502Table GetData(System.Data.DataTable table)
        {
            try
            {
                var rows = new System.Collections.Generic.List<Tax1125312_502Row>();
                // Rows 0 to 3 are skipped as headers. Cells are read from column indexes 1 to 11,
                // and column 0 is not used.
                for (var i = 4; i < table.Rows.Count; ++i)
                {
                    // Empty cells come through as DBNull, whose ToString gives an empty string, so
                    // blank cells pass the length checks.
                    var row = new Tax1125312_502Row
                    {
                        Column1 = table.Rows[i].ItemArray[1].ToString(),
                        Column2 = table.Rows[i].ItemArray[2].ToString(),
                        Column3 = table.Rows[i].ItemArray[3].ToString(),
                        Column4 = table.Rows[i].ItemArray[4].ToString(),
                        Column5 = table.Rows[i].ItemArray[5].ToString(),
                        Column6 = table.Rows[i].ItemArray[6].ToString(),
                        Column7 = table.Rows[i].ItemArray[7].ToString(),
                        Column8 = table.Rows[i].ItemArray[8].ToString(),
                        Column9 = table.Rows[i].ItemArray[9].ToString(),
                        Column10 = table.Rows[i].ItemArray[10].ToString(),
                        Column11 = table.Rows[i].ItemArray[11].ToString()
                    };
                    rows.Add(row);
                }

                return new Tax1125312_502Table(rows.ToArray());
            }
            catch
            {
                // Any failure, such as a row with fewer than 12 cells, is replaced by the generic
                // load message, and the original exception is lost.
                throw new Exception(Text.Import_CantLoadExcel);
            }
        }
    }
}
