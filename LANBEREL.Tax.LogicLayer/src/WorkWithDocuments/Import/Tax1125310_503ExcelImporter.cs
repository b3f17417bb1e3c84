/*
 * Imports a section from a user-chosen .xls or .xlsx file, checks the length of every cell and
 * returns the rows as JSON to the caller of this external action. Run shows the file dialog.
 * LoadExcel picks a binary or Open XML reader by extension and turns the first sheet into a
 * DataTable, and GetData maps rows from index 9 onward into fifteen string columns. Any failure in
 * loading or checking is published as a DocumentErrorEvent on the UI thread. Run then returns the
 * JSON for null, just as it does when the dialog is cancelled.
 */
using System;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using File = System.IO.File;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Excel;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Row container for this import; each cell is a string property Column1 to Column15, and the
    /// JSON keys follow these names.
    /// </summary>
    public class Tax1125310_503Table
    {
	    public class Tax1125310_503Row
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

	    /// <summary>
	    /// Keeps the given sequence as is; GetData passes an array.
	    /// </summary>
	    public Tax1125310_503Table(System.Collections.Generic.IEnumerable<Tax1125310_503Row> rows)
	    {
		    Rows = rows;
	    }

	    public System.Collections.Generic.IEnumerable<Tax1125310_503Row> Rows { get; }
    }

    public class Tax1125310_503ExcelImporter : IExternalAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;

        public Tax1125310_503ExcelImporter(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Action name reported through IExternalAction; Run's result is either the table's JSON
        /// text or "null".
        /// </summary>
        public string Name => "Import1125310_503";
        public string Run(string arg)
        {
	        // Stays null on cancel or on any error, and JsonConvert turns null into the text
	        // "null".
	        Tax1125310_503Table tax1125310_503Table = null;
            try
            {
				var dialogResult = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");

				// The Second part of the dialog result holds the chosen path, and it is used only
				// when the First part is OK.
				if (dialogResult.First != System.Windows.Forms.DialogResult.OK)
					return JsonConvert.SerializeObject(tax1125310_503Table);

				// The placeholders take the 1-based position within the imported rows and the
				// column number.
				var errorInfo = "Длина строки не соответсвует формату! Строка {0} столбец {1}";

				var table = LoadExcel(dialogResult.Second);

				// Pairs each row with its zero-based position; because GetData starts at DataTable
				// row 9, reported row 1 is DataTable row 9.
				var check = table.Rows.Select((value, i) => new { i, value });

				// Stops at the first cell over its limit. For example, a Column3 of "ABC" (3
				// characters, limit 2) in the first row throws with row 1, column 3, and no rows
				// are returned.
				foreach (var checkedValue in check)
				{
					if (checkedValue.value.Column1.Length > 50)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 1));
					}
					if (checkedValue.value.Column2.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 2));
					}
					if (checkedValue.value.Column3.Length > 2)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 3));
					}
					if (checkedValue.value.Column4.Length > 255)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 4));
					}
					if (checkedValue.value.Column5.Length > 1)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 5));
					}
					if (checkedValue.value.Column6.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 6));
					}
					if (checkedValue.value.Column7.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 7));
					}
					if (checkedValue.value.Column8.Length > 100)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 8));
					}
					if (checkedValue.value.Column9.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 9));
					}
					if (checkedValue.value.Column10.Length > 12)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 10));
					}
					if (checkedValue.value.Column11.Length > 9)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 11));
					}
					if (checkedValue.value.Column12.Length > 1)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 12));
					}
					if (checkedValue.value.Column13.Length > 20)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 13));
					}
					if (checkedValue.value.Column14.Length > 10)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 14));
					}
					if (checkedValue.value.Column15.Length > 17)

					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 15));
					}
				}

				// Assigned only after every row passes, so a partly valid file never reaches the
				// JSON.
				tax1125310_503Table = table;
			}
            catch (Exception exception)
            {
                // The error event is raised through the UI thread dispatcher, so subscribers run
                // there; the empty callback passed with it does nothing.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(exception, "", () => { }));
                }));
            }

            return JsonConvert.SerializeObject(tax1125310_503Table);
        }

		private Tax1125310_503Table LoadExcel(string filePath)
		{
			// The file is opened read-only, and both the stream and the reader are disposed once
			// the table has been built.
			using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
			{
				// Only the extension ".xls" (in any case) gets the binary reader; every other
				// extension, including ".xlsx", goes to the Open XML reader.
				using (var reader = Path.GetExtension(filePath).ToLower() == ".xls" ? ExcelReaderFactory.CreateBinaryReader(stream) : ExcelReaderFactory.CreateOpenXmlReader(stream))
				{
					if (reader == null)
					{
						throw new Exception(Text.Import_CantLoadExcel);
					}
					var data = reader.AsDataSet();
					if (data == null)
					{
						throw new Exception(Text.Import_CantLoadExcel);
					}
					// Only the first sheet is read, and any other sheets are ignored.
					return GetData(data.Tables[0]);
				}
			}
		}

		private Tax1125310_503Table GetData(DataTable table)
		{
			try
			{
				var rowsOfReport = new System.Collections.Generic.List<Tax1125310_503Table.Tax1125310_503Row>();

				// Starting at index 9 skips the first nine DataTable rows; for example, a table of
				// 12 rows yields 3 imported rows.
				for (int row = 9; row < table.Rows.Count; row++)
				{
					Tax1125310_503Table.Tax1125310_503Row row503 = new Tax1125310_503Table.Tax1125310_503Row();
					// ItemArray[0] is skipped, so Column1 takes the second cell. An empty cell
					// arrives as DBNull, whose ToString gives "", so the length checks never meet
					// null. A sheet narrower than 16 columns makes ItemArray[15] throw, which ends
					// as the load error below.
					row503.Column1 = table.Rows[row].ItemArray[1].ToString();
					row503.Column2 = table.Rows[row].ItemArray[2].ToString();
					row503.Column3 = table.Rows[row].ItemArray[3].ToString();
					row503.Column4 = table.Rows[row].ItemArray[4].ToString();
					row503.Column5 = table.Rows[row].ItemArray[5].ToString();
					row503.Column6 = table.Rows[row].ItemArray[6].ToString();
					row503.Column7 = table.Rows[row].ItemArray[7].ToString();
					row503.Column8 = table.Rows[row].ItemArray[8].ToString();
					row503.Column9 = table.Rows[row].ItemArray[9].ToString();
					row503.Column10 = table.Rows[row].ItemArray[10].ToString();
					row503.Column11 = table.Rows[row].ItemArray[11].ToString();
					row503.Column12 = table.Rows[row].ItemArray[12].ToString();
					row503.Column13 = table.Rows[row].ItemArray[13].ToString();
					row503.Column14 = table.Rows[row].ItemArray[14].ToString();
					row503.Column15 = table.Rows[row].ItemArray[15].ToString();

					rowsOfReport.Add(row503);
				}

				return new Tax1125310_503Table(rowsOfReport.ToArray());
			}
			catch
			{
				// Any mapping failure becomes the generic load message, which Run then publishes.
				throw new Exception(Text.Import_CantLoadExcel);
			}
		}
	}
}
