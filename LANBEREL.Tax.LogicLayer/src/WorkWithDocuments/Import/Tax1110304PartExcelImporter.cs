/*
 * Reads one named worksheet of an Excel workbook with EPPlus and returns its data rows as lists of
 * trimmed cell texts. Import opens the file and picks the sheet. GetData then looks for a header
 * row whose first cell is "1" and that has digits in more than one cell, and records those
 * digit-bearing columns. From every later row whose first cell is not empty, it copies only those
 * columns. If no such header row exists the result is an empty list, and failures while scanning
 * or copying are rethrown with the Import_CantLoadExcel resource text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Newtonsoft.Json;
using OfficeOpenXml;
using LANBEREL.HtmlFormRenderingCore;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    public class Tax1110304PartExcelImporter : I1110304PartExcelImporter
    {
        #region Поля

        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        #endregion

        #region Constructor

        public Tax1110304PartExcelImporter( IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        #endregion

        #region Параметры
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        #endregion

        #region Реализация интерфейса I1110304PartExcelImporter

        /// <summary>
        /// Delegates to LoadExcel; the row lists are fully built before the package is disposed, so
        /// they stay usable afterwards.
        /// </summary>
        public List<List<string>> Import(string filePath, string tableName)
        {
            return LoadExcel(filePath, tableName);
        }

        #endregion

        #region LoadExcel
        protected List<List<string>> LoadExcel(string filePath, string tableName)
        {
            using (ExcelPackage excelPack = new ExcelPackage(new FileInfo(filePath)))
            {
                // The worksheet is looked up by name, so tableName must match a sheet name in the
                // workbook.
                var workSheet = excelPack.Workbook.Worksheets[tableName];
                return GetData(workSheet);
            }
        }
        #endregion

        #region GetData ( Загрузка данных документа)
        protected static List<List<string>> GetData(ExcelWorksheet table)
        {
            var tabledata = new List<List<string>>();

            // Stays 0 when no header row is found, which makes the fill step skip and an empty
            // list come back.
            var firstRow = 0;

            var totalRows = table.Dimension.End.Row;
            var totalColumns = table.Dimension.End.Column;

            try
            {
                ICollection<int> numberColumns = new List<int>();

                // Find Numbers Columns
                for (var row = 1; row <= totalRows; row++)
                {
                    // Cleared for each row, so after the break only the columns of the matching
                    // header row remain.
                    numberColumns.Clear();
                    for (int column = 1; column <= totalColumns; column++)
                    {
                        // A column counts only when the row's first cell reads exactly "1"; for
                        // example, a header of 1, 2, 3 in columns A to C yields columns {1, 2, 3}.
                        if (table.Cells[row, 1].Text == "1" && ContainsDigit(table.Cells[row, column].Text.ToString()))
                            numberColumns.Add(column);
                    }
                    // At least two numbered columns are required, so a lone "1" in column A does
                    // not start the data.
                    if (numberColumns.Count > 1)
                    {
                        firstRow = row;
                        break;
                    }
                }
                if (firstRow > 0)
                {
                    // Fill Data
                    for (var row = firstRow + 1; row <= totalRows; row++)
                    {
                        // Rows with an empty first cell are skipped, and each kept row gets one
                        // entry per recorded column, in header order.
                        if (!String.IsNullOrEmpty(table.Cells[row, 1].Text))
                            tabledata.Add(
                                numberColumns.Select(columnIndex => (table.Cells[row, columnIndex].Text ?? "").Trim()).ToList());
                        
                    }
                }
            }
            catch
            {
                // Any exception inside the try, including per-cell failures, is replaced by this
                // generic message, and the original exception is not attached.
                throw new Exception(Text.Import_CantLoadExcel);
            }
            return tabledata;
        }
        #endregion

        #region ContainsDigit
        /// <summary>
        /// Returns true when the text holds at least one Unicode digit anywhere, so "3a" counts;
        /// null or empty text gives false.
        /// </summary>
        protected static bool ContainsDigit(string maybeDigitString)
        {
            if (String.IsNullOrEmpty(maybeDigitString)) return false;
            if (maybeDigitString.Any(char.IsDigit)) return true;
            return false;
        }

        #endregion


    }
}
