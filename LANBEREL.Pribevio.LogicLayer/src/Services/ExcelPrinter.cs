/*
 * Fills an Excel template with data from a deserialized XML document, has a hidden Excel instance
 * export it to PDF, and opens the result. Print deserializes the XML with XmlSerializer, then the
 * subclass's FillPdfFromXml adds pages to one shared PdfDocument, usually by calling
 * FillExcelFromXml one or more times. Each FillExcelFromXml call copies the template resource to a
 * temporary file, lets a callback write cells through EPPlus, exports the workbook through Excel
 * interop and appends the exported pages. The WriteInSquares, WriteDate, WriteSum and WriteCheck
 * helpers place one character per printed form box, with boxes COLUMNS_IN_SQUARE columns apart.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Excel;
using OfficeOpenXml;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    abstract class ExcelPrinter<TXmlObjectRepresentation> : IExcelPrinter
    {
        /// <summary>
        /// Name of the manifest resource holding the Excel template; FillExcelFromXml reads it from
        /// the calling assembly on every call.
        /// </summary>
        protected abstract string TemplateResource { get; }

        public void Print(byte[] xmlContent, IParamsCatalog<object> paramsCatalog)
        {
            TXmlObjectRepresentation xml;
            using (var stream = StreamLocator.GetTempStream(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(TXmlObjectRepresentation));
                xml = (TXmlObjectRepresentation) serializer.Deserialize(stream);
            }
            // A GUID file name keeps concurrent or repeated prints from overwriting each other's
            // output.
            string pdfFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var pdfDocument = new PdfDocument())
            {
                FillPdfFromXml(pdfDocument, xml, paramsCatalog);
                pdfDocument.Save(pdfFileName);
            }
            // Opens the saved PDF with the shell's default handler; ErrorDialog makes Windows show
            // its own error dialog if no handler can open it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = pdfFileName,
                ErrorDialog = true,
            });
        }

        protected abstract void FillPdfFromXml(PdfDocument pdfDocument, TXmlObjectRepresentation xmlObjectRepresentation, IParamsCatalog<object> paramsCatalog);

        /// <summary>
        /// Each call uses its own pair of GUID-named temporary files, so it can run several times
        /// while one PdfDocument is being built.
        /// </summary>
        protected void FillExcelFromXml(PdfDocument pdfDocument, Action<ExcelWorkbook> fillWorkbookAction)
        {
            string xlsFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            string outputFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(TemplateResource))
            {
                File.WriteAllBytes(xlsFileName, stream.ReadAllBytes());
            }

            using (ExcelPackage package = new ExcelPackage(new FileInfo(xlsFileName)))
            {
                // The callback writes into the package in memory, and Save writes those changes
                // back over the temporary template copy before Excel opens it.
                fillWorkbookAction(package.Workbook);
                package.Save();                
            }

            Microsoft.Office.Interop.Excel.Application application = null;
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Object missing = System.Type.Missing;

            try
            {
                // Excel runs hidden with alerts off, so no dialog can block the automated open and
                // export.
                application = new Microsoft.Office.Interop.Excel.Application() {Visible = false, DisplayAlerts = false};
                wb = application.Workbooks.Open(xlsFileName, 0, false, missing, missing, missing, true, missing, missing, missing, true, missing, false, false, System.Type.Missing);
                application.DisplayDocumentActionTaskPane = false;
                wb.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, outputFileName, missing, missing, missing, missing, missing, missing, missing);
            }
            finally
            {
                // The finally block closes the workbook without saving, quits Excel, releases the
                // COM objects and deletes the template copy, even if opening or exporting threw.
                if(wb != null)
                {
                    wb.Close(false, missing, missing);
                    Marshal.FinalReleaseComObject(wb);
                    wb = null;
                }
                if(application != null)
                {
                    application.Quit();
                    Marshal.FinalReleaseComObject(application);
                    application = null;
                }
                // ReSharper disable RedundantNameQualifier
                System.GC.GetTotalMemory(false);
                // Collecting, waiting for finalizers and collecting again lets the runtime release
                // COM wrappers that were not released explicitly, such as the Workbooks
                // collection, so the Excel process can exit.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                System.GC.GetTotalMemory(true);
                // ReSharper restore RedundantNameQualifier

                File.Delete(xlsFileName);
            }

            // PdfSharp only lets pages from a document opened in Import mode be added to another
            // document, so the exported file is reopened this way.
            using (PdfDocument outputDocument = PdfReader.Open(outputFileName, PdfDocumentOpenMode.Import))
            {
                for (int idx = 0; idx < outputDocument.PageCount; idx++)
                {
                    pdfDocument.AddPage(outputDocument.Pages[idx]);
                }
            }

            File.Delete(outputFileName);
        }

        protected void WriteInSquares(string stringToWrite, ExcelWorksheet worksheet, string startColumn, int startRow, int horizontalCount, int verticalCount)
        {
            WriteInSquares(stringToWrite, worksheet, GetColumnNumber(startColumn), startRow, horizontalCount, verticalCount);
        }

        /// <summary>
        /// Writes into one line of <paramref name="SquareWidth"/> squares.
        /// </summary>
        protected void WriteInSquares(string stringToWrite, ExcelWorksheet worksheet, string startColumn, int StartRow, int SquareWidth)
        {
            WriteInSquares(stringToWrite, worksheet, startColumn, StartRow, SquareWidth, 1);
        }

        /// <summary>
        /// Writes one character per cell, moving COLUMNS_IN_SQUARE columns per box, left to right
        /// and then down to the next row. Boxes past the end of the string get an empty string,
        /// which clears any template text, and characters beyond horizontalCount*verticalCount are
        /// not written. Example with the default width of 5: "AB" from column 1 with
        /// horizontalCount 3 fills columns 1, 6 and 11 with "A", "B" and "".
        /// </summary>
        private void WriteInSquares(string stringToWrite, ExcelWorksheet worksheet, int startColumn, int startRow, int horizontalCount, int verticalCount)
        {
            if (string.IsNullOrEmpty(stringToWrite))
                return;

            // A 1-based counter into the string, so the Substring index below subtracts one.
            var stringToWriteEnumerator = 1;
            for (int rowToWrite = startRow; rowToWrite < startRow + verticalCount; rowToWrite++)
            {
                for (int columnToWrite = startColumn; columnToWrite < startColumn + horizontalCount*COLUMNS_IN_SQUARE; columnToWrite += COLUMNS_IN_SQUARE)
                {
                    worksheet.Cells[rowToWrite, columnToWrite].Value = stringToWriteEnumerator <= stringToWrite.Length? stringToWrite.Substring(stringToWriteEnumerator - 1, 1) : string.Empty;
                    stringToWriteEnumerator++;
                }
            }
        }

        protected void WriteCheck(ExcelWorksheet worksheet, string column, int row)
        {
            // A check mark is written as the single letter "V" in one box.
            WriteInSquares("V", worksheet, column, row, 1, 1);
        }

        protected void WriteDate(ExcelWorksheet worksheet, string dateString, string startColumn, int row)
        {
            if (string.IsNullOrEmpty(dateString))
                return;

            int startColumnNumber = GetColumnNumber(startColumn);
            // DateTime.Parse uses the current culture, and a string it cannot read throws
            // FormatException.
            DateTime date = DateTime.Parse(dateString);
            // Day and month take two boxes each, with one empty box after each, so month starts 3
            // boxes and year 6 boxes after the start. From column 1 with width 5: day at 1 and 6,
            // month at 16 and 21, year at 31, 36, 41 and 46.
            WriteInSquares(date.ToString("dd"), worksheet, startColumnNumber, row, 2, 1);
            WriteInSquares(date.ToString("MM"), worksheet, startColumnNumber + 3*COLUMNS_IN_SQUARE, row, 2, 1);
            WriteInSquares(date.ToString("yyyy"), worksheet, startColumnNumber + 6*COLUMNS_IN_SQUARE, row, 4, 1);
        }

        /// <summary>
        /// Horizontal distance in columns between two adjacent boxes in the template; subclasses
        /// can override it for templates with a different grid.
        /// </summary>
        protected virtual int COLUMNS_IN_SQUARE
        {
            get { return 5; }
        }

        protected void WriteSum(ExcelWorksheet worksheet, string sumString, string startColumn, int row)
        {
            if (string.IsNullOrEmpty(sumString)) return;

            // A sum with one decimal gets "0" appended, so "12.5" becomes "12.50"; a sum
            // without decimals after a point gets ".00" appended.
            if (sumString.Length >= 2 && sumString[sumString.Length - 2] == '.')
            {
                sumString += "0";
            }
            else if (sumString.Length < 3 || sumString[sumString.Length - 3] != '.')
            {
                sumString += ".00";
            }

            var startColumnNumber = GetColumnNumber(startColumn);
            // Right-aligns the sum in a 12-box field, where the decimal point takes a box too.
            // Example: "12.50" has 5 characters, so it starts 7 boxes, or 35 columns, after
            // startColumn.
            startColumnNumber += (12 - sumString.Length)*COLUMNS_IN_SQUARE;
            WriteInSquares(sumString, worksheet, startColumnNumber, row, sumString.Length, 1);
        }

        /// <summary>
        /// Reads column letters as a base-26 number with A as 1: "A" gives 1, "Z" gives 26 and "AB"
        /// gives 1*26 + 2 = 28. Only upper-case letters give these values.
        /// </summary>
        protected int GetColumnNumber(string name)
        {
            int number = 0;
            int pow = 1;
            for (int i = name.Length - 1; i >= 0; i--)
            {
                number = number + (name[i] - 'A' + 1)*pow;
                pow = pow*26;
            }

            return number;
        }
    }
}
