/*
 * Writes a report to a stream as a one-worksheet EPPlus package. An optional bold, merged title
 * goes in row 1, column headers in row 2, and one row per source item from row 3 on. An optional
 * footer goes two rows below the last data row. Columns are fixed at width 30, DateTime values get
 * a date-time number format, and the package is saved to the destination at the end.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public class ExcelReportWriter : IReportWriter
	{
		public void WriteReport(Report report, Stream destination)
		{
			using (var pkg = new ExcelPackage(destination))
			{
				var tab = pkg.Workbook.Worksheets.Add("Результаты");

				if (!string.IsNullOrEmpty(report.TextFields.Title))
				{
					//шапка
					var titleCell = tab.Cells[1, 1, 1, report.DataFields.Count()];
					titleCell.Value = report.TextFields.Title;
					titleCell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
					titleCell.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
					titleCell.Style.Font.Bold = true;
					titleCell.Merge = true;
					
					//ячейки заголовка таблицы
					var cellsHeader = tab.Cells[2, 1, 2, report.DataFields.Count()];
					cellsHeader.Style.Font.Bold = true;
					// The header row gets AutoFilter and bold text only when a title exists.
					cellsHeader.AutoFilter = true;

					tab.Row(1).Height = 20;
				}

				// Headers always go in row 2, so without a title row 1 stays empty.
				for (int j = 0; j < report.DataFields.Count(); j++)
				{
					var f = report.DataFields[j];
					var cell = tab.Cells[2, j + 1];
					cell.Value = f.HeaderText;
					SetTableCellStyle(cell);
					tab.Column(j + 1).Width = 30;
				}

				int rowNumber = 0;
					foreach (var item in report.Source.GetItems())
					{
						rowNumber++;
						for (int j = 0; j < report.DataFields.Count(); j++)
						{
							var f = report.DataFields[j];
							// Item number n goes to row 2 + n; for example, the first item is in
							// row 3.
							var cell = tab.Cells[2 + rowNumber, j + 1];
							cell.Value = report.Source.GetFieldValue(item, f.Name);
							SetTableCellStyle(cell);
							if (cell.Value != null && cell.Value.GetType() == typeof (DateTime))
							{
								cell.Style.Numberformat.Format = "dd.MM.yyyy HH:mm:ss";
							}
							if (f.DataStyle.Bold)
							{
								cell.Style.Font.Bold = true;
							}
						}
					}

					if (!string.IsNullOrEmpty(report.TextFields.Footer))
					{
						// With 5 items the last data row is 7 and the footer lands in row 9,
						// leaving row 8 empty.
						var footerCell = tab.Cells[4+rowNumber, 1];
						footerCell.Value += report.TextFields.Footer;
					}

					pkg.Save();
			}
		}

		private void SetTableCellStyle(ExcelRange cell)
		{
			cell.Style.Border.BorderAround(ExcelBorderStyle.Thin);
			cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
			cell.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
		}
	}
}
