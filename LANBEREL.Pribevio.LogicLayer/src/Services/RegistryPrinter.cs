/*
 * For each row returned by GetRows, fills a new copy of the template through FillXls on its first
 * worksheet, with access to the whole document, and appends the exported pages to the same PDF.
 */
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using PdfSharp.Pdf;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    abstract class RegistryPrinter<TXmlObjectRepresentation, TXmlRowRepresentation> : ExcelPrinter<TXmlObjectRepresentation>
    {
        protected abstract IEnumerable<TXmlRowRepresentation> GetRows(TXmlObjectRepresentation xml);
        protected abstract void FillXls(TXmlRowRepresentation row, TXmlObjectRepresentation allRows, IParamsCatalog<object> paramsCatalog, ExcelWorksheet excelWorksheet);

        protected override void FillPdfFromXml(PdfDocument pdfDocument, TXmlObjectRepresentation xmlObjectRepresentation, IParamsCatalog<object> paramsCatalog)
        {
            foreach (var row in GetRows(xmlObjectRepresentation))
            {
                // Each row runs its own Excel session with its own temporary files.
                FillExcelFromXml(pdfDocument, workbook => FillXls(row, xmlObjectRepresentation, paramsCatalog, workbook.Worksheets.First()));
            }
        }
    }
}
