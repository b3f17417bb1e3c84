/*
 * Lets the user pick an Excel workbook, reads rows from its first sheet into a table of five text
 * columns, validates the lengths, and returns the table as JSON. Run opens the dialog and calls
 * LoadExcel, which picks the binary reader for .xls and the Open XML reader otherwise. GetData
 * then skips the first six rows. Validation trims column 3 to the text before its first space, so
 * the returned rows carry the trimmed value. Any exception is published as a DocumentErrorEvent on
 * the UI thread, and a cancelled or failed run returns the JSON for null.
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
using Tax1125314_501Row = LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Tax1125314_501Table.Tax1125314_501Row;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Tax1125314_501ExcelImporter : IExternalAction
    {
        readonly Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;
        readonly IDialogService _dialogService;

        public Tax1125314_501ExcelImporter(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Identifier of this action under the IExternalAction contract.
        /// </summary>
        public string Name
        {
            get { return "Import1125314_501"; }
        }

        public string Run(string arg)
        {
            Tax1125314_501Table res = null;
            try
            {
                // First holds the dialog result and Second holds the chosen path.
                var fileName = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (fileName.First == DialogResult.OK)
                {
                    const string lengthOfStringIsNotValidMessage = "Длина строки не соответсвует формату! Строка {0} столбец {1}";

                    var importTable = LoadExcel(fileName.Second);
                    // Limit shared by columns 1 and 2. Column 3 allows 10 characters and columns 4
                    // and 5 allow 1000.
                    const int maxLengthOf1125314_501Table = 2000;
                    // The reported row number is the zero-based index among data rows plus one.
                    // The reported column number is the property number plus one, which matches
                    // the sheet column index the value came from.
                    foreach (var rowWithIndex in importTable.Rows.Select((value, i) => new { i, value }))
                    {
                        if (rowWithIndex.value.Column1.Length > maxLengthOf1125314_501Table)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 2));
                        }

                        if (rowWithIndex.value.Column2.Length > maxLengthOf1125314_501Table)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 3));
                        }

                        if (rowWithIndex.value.Column3.Length > 0)
                        {
                            //такое бывает когда Excel автоматически сменяет формат числового значения на дату.
                            //Отвалидировать всего лишь часть без времени
                            rowWithIndex.value.Column3 = rowWithIndex.value.Column3.Split(' ')[0];
                        }
                        if (rowWithIndex.value.Column3.Length > 10)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 4));
                        }

                        if (rowWithIndex.value.Column4.Length > 1000)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 5));
                        }

                        if (rowWithIndex.value.Column5.Length > 1000)
                        {
                            throw new Exception(string.Format(lengthOfStringIsNotValidMessage, (rowWithIndex.i + 1), 6));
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
                        { }));
                    }));
            }

            // When res is null the result is the JSON literal "null".
            return Newtonsoft.Json.JsonConvert.SerializeObject(res);
        }

        Tax1125314_501Table LoadExcel(string filePath)
        {
            using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                // The extension check ignores case. Anything other than .xls, including .xlsx,
                // goes to the Open XML reader.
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

                    // Only the first worksheet is read.
                    return GetData(data.Tables[0]);
                }
            }
        }

        Tax1125314_501Table GetData(System.Data.DataTable table)
        {
            try
            {
                var rows = new System.Collections.Generic.List<Tax1125314_501Row>();
                // Rows 0 to 5 are skipped as headers. Cells are read from column indexes 1 to 5,
                // and blank cells become empty strings through DBNull.ToString.
                for (var i = 6; i < table.Rows.Count; ++i)
                {
                    //из-за разных версий разделов есть смещение на 1.
                    var row = new Tax1125314_501Row
                    {
                        Column1 = table.Rows[i].ItemArray[1].ToString(),
                        Column2 = table.Rows[i].ItemArray[2].ToString(),
                        Column3 = table.Rows[i].ItemArray[3].ToString(),
                        Column4 = table.Rows[i].ItemArray[4].ToString(),
                        Column5 = table.Rows[i].ItemArray[5].ToString(),
                    };
                    rows.Add(row);
                }
                return new Tax1125314_501Table(rows.ToArray());
            }
            catch
            {
                // Any failure, such as a row with fewer than six cells, is replaced by the generic
                // load message, and the original exception is lost.
                throw new Exception(Text.Import_CantLoadExcel);
            }
        }
    }
}
