/*
 * Follows the same flow for a four-column section. It shows the file dialog, reads the first sheet
 * through a binary or Open XML reader, maps rows from DataTable index 7 onward to Column1 through
 * Column4, and checks their lengths. It returns the table's JSON, or the JSON for null on cancel
 * or error. Errors are published as a DocumentErrorEvent on the UI thread instead of being thrown
 * to the caller.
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
    /// Row container whose property names become the JSON keys of each row.
    /// </summary>
    public class Tax1125311_501Table
    {
	    public class Tax1125311_501Row
	    {
		    public string Column1 { get; set; }
		    public string Column2 { get; set; }
		    public string Column3 { get; set; }
		    public string Column4 { get; set; }
	    }

	    public Tax1125311_501Table(System.Collections.Generic.IEnumerable<Tax1125311_501Row> rows)
	    {
		    Rows = rows;
	    }

	    public System.Collections.Generic.IEnumerable<Tax1125311_501Row> Rows { get; }
    }

    public class Tax1125311_501ExcelImporter : IExternalAction
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;

        public Tax1125311_501ExcelImporter(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Action name reported through IExternalAction.
        /// </summary>
        public string Name => "Import1125311_501";
        public string Run(string arg)
        {
	        Tax1125311_501Table tax1125311_501Table = null;
            try
            {
				var dialogResult = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");

				// A cancelled dialog returns "null" without reading any file.
				if (dialogResult.First != System.Windows.Forms.DialogResult.OK)
					return JsonConvert.SerializeObject(tax1125311_501Table);

				var errorInfo = "Длина строки не соответсвует формату! Строка {0} столбец {1}";

				var table = LoadExcel(dialogResult.Second);

				// Positions are zero-based within the imported rows, so reported row 1 is
				// DataTable row 7.
				var check = table.Rows.Select((value, i) => new { i, value });

				foreach (var checkedValue in check)
				{
					// The limits are 50, 1000, 50 and 1000 characters for columns 1 to 4. The
					// first breach throws and discards the whole table; for example, a
					// 51-character Column1 in the second row reports row 2, column 1.
					if (checkedValue.value.Column1.Length > 50)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 1));
					}
					if (checkedValue.value.Column2.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 2));
					}
					if (checkedValue.value.Column3.Length > 50)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 3));
					}
					if (checkedValue.value.Column4.Length > 1000)
					{
						throw new Exception(string.Format(errorInfo, checkedValue.i + 1, 4));
					}
				}

				tax1125311_501Table = table;
			}
            catch (Exception exception)
            {
                // Published through the UI thread dispatcher so handlers run there; Run still
                // returns "null" afterwards.
                UIThreadDispatcher.Instance.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(new DocumentErrorEventArgs(exception, "", () => { }));
                }));
            }

            return JsonConvert.SerializeObject(tax1125311_501Table);
        }

		private Tax1125311_501Table LoadExcel(string filePath)
		{
			using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
			{
				// ".xls" in any case gets the binary reader, and any other extension gets the Open
				// XML reader.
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
					// Only the first sheet of the workbook is imported.
					return GetData(data.Tables[0]);
				}
			}
		}

		private Tax1125311_501Table GetData(DataTable table)
		{
			try
			{
				var rowsOfReport = new System.Collections.Generic.List<Tax1125311_501Table.Tax1125311_501Row>();

				// Starting at index 7 skips the first seven DataTable rows; for example, 10 rows
				// yield 3 imported rows.
				for (int row = 7; row < table.Rows.Count; row++)
				{
					Tax1125311_501Table.Tax1125311_501Row row501 = new Tax1125311_501Table.Tax1125311_501Row();
					// Cell 0 is skipped, and DBNull cells become "" through ToString. A sheet with
					// fewer than five columns throws here, which ends as the load error.
					row501.Column1 = table.Rows[row].ItemArray[1].ToString();
					row501.Column2 = table.Rows[row].ItemArray[2].ToString();
					row501.Column3 = table.Rows[row].ItemArray[3].ToString();
					row501.Column4 = table.Rows[row].ItemArray[4].ToString();

					rowsOfReport.Add(row501);
				}

				return new Tax1125311_501Table(rowsOfReport.ToArray());
			}
			catch
			{
				throw new Exception(Text.Import_CantLoadExcel);
			}
		}
	}
}
