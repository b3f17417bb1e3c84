/*
 * Opens a workbook with EPPlus, takes the worksheet with the given name, and turns its data rows
 * into lists of trimmed cell texts. Import only forwards to LoadExcel, and GetData does all the
 * reading. GetData first looks for a numbering row: one whose first cell is exactly "1" and that
 * has more than one cell holding a digit. It keeps those column positions, then reads each later
 * row at just those columns.
 */
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using OfficeOpenXml;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Interactions;
using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Reads a worksheet selected by name through EPPlus and returns each data row as a list of
    /// trimmed cell texts.
    /// </summary>
    public class Tax1125315PartExcelImporter : I1125315PartExcelImporter
    {
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;

        public Tax1125315PartExcelImporter(IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        #region I1125315PartExcelImporter Members

        public CanCloseUserDialogRequestt DialogRequest
        {
            get; private set;
        }

        public List<List<string>> Import(string filePath, string tableName)
        {
            return LoadExcel(filePath, tableName);
        }

        #endregion

        protected List<List<string>> LoadExcel(string filePath, string tableName)
        {
            // The package is disposed when this block ends, which is after GetData has copied
            // every text out.
            using (var excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                var excelWorksheet = excelPackage.Workbook.Worksheets[tableName];
                return GetData(excelWorksheet);
            }
        }

        protected static List<List<string>> GetData(ExcelWorksheet table)
        {

            var res = new List<List<string>>();
            // EPPlus rows start at 1, so a firstRow of 0 means no numbering row was found.
            int firstRow = 0;
            int lastRow = table.Dimension.End.Row;
            int lastColumn = table.Dimension.End.Column;
            try
            {
                ICollection<int> cols = new List<int>();
                int i;
                // Определение первой строки
                for (i = 1; i <= lastRow; i++)
                {
                    // cols is cleared for each row, so only the columns of the matching row are
                    // kept. For example, a row with cells "1", "2", "" and "3" gives cols {1, 2,
                    // 4}. Column 1 always counts itself, because "1" is a digit.
                    cols.Clear();
                    for (var j = 1; j <= lastColumn; j++)
                    {
                        if (table.Cells[i, 1].Text == "1" && ContainsDigit(table.Cells[i, j].Text))
                        {
                            cols.Add(j);
                        }
                    }

                    // A row whose only digit is the "1" in its first cell is not taken as the
                    // numbering row.
                    if (cols.Count > 1)
                    {
                        firstRow = i;
                        break;
                    }
                }

                // If no such row exists, the result is an empty list.
                if (firstRow > 0)
                {
                    for (i = firstRow + 1; i <= lastRow; i++)
                    {
                        // A row with an empty first cell is skipped and reading goes on, so blank
                        // gaps inside the data are allowed.
                        if (string.IsNullOrEmpty(table.Cells[i, 1].Text))
                        {
                            continue;
                        }

                        // Cell text that is null becomes empty, and surrounding whitespace is
                        // removed.
                        var columns = cols.Select(columnIndex => (table.Cells[i, columnIndex].Text ?? string.Empty).Trim());
                        // Each inner list has one entry per kept column, in left-to-right order.
                        res.Add(columns.ToList());
                    }
                }
            }
            catch
            {
                // The original exception is dropped, so the caller sees only the generic load
                // error.
                throw new Exception(Text.Import_CantLoadExcel);
            }

            return res;
        }

        /// <summary>
        /// Any char.IsDigit character counts, including non-ASCII decimal digits. Null or empty
        /// text gives false.
        /// </summary>
        protected static bool ContainsDigit(string maybeDigitString)
        {
            if (string.IsNullOrEmpty(maybeDigitString))
            {
                return false;
            }

            if (maybeDigitString.Any(char.IsDigit))
            {
                return true;
            }

            return false;
        }
    }
}
