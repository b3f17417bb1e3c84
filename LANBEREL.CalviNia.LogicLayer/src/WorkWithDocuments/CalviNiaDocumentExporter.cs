/*
 * Exports a stored document to an Excel file built from a workbook template kept in the assembly
 * resources. The one-argument Export asks the user for a folder and then calls the two-argument
 * overload. That overload loads the document with its content in a read-only scope. UploadToXls
 * deserializes the content XML into a `row` object, writes the template to the target path, opens
 * that file with EPPlus, and FillWorksheet puts the fields into fixed cells. Any exception during
 * export is logged and returned as an error status that carries the exception message.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.CalviNia.FormInfrastructure.XmlRepresentation.FORM1_1_01_10_2018;
using LANBEREL.CalviNia.LogicLayer.Properties;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.CalviNia.LogicLayer.WorkWithDocuments
{
    public sealed class CalviNiaDocumentExporter : ICalviNiaDocumentExporter
    {
        private readonly ICalviNiaUoWService _uowService;
        private readonly ICalviNiaDalFacade _dalFacade;
        private readonly IDialogService _dialogService;
        private readonly ILoggerFacade _logger;

        public CalviNiaDocumentExporter(ICalviNiaUoWService uowService, ICalviNiaDalFacade dalFacade,
            IDialogService dialogService, ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _dialogService = dialogService;
            _logger = logger;
        }

        #region IDocumentExporter Implementation

        public bool CanExport(Guid documentIdentifier)
        {
            // Returns true when a document with this identifier exists; it only checks existence
            // and does not load the content.
            using (_uowService.GetReadonlyScope())
                return _dalFacade.Repositories.DocumentRepository.
                        QueryExists(new CalviNiaDocumentQueryParam { Identifier = documentIdentifier.ToString() });
        }

        public OperationStatus Export(Guid documentIdentifier)
        {
            var dialogResult = _dialogService.ExecuteSelectFolderDialog();
            // First holds the dialog outcome and Second the chosen folder path.
            if (dialogResult.First == System.Windows.Forms.DialogResult.OK)
                return Export(documentIdentifier, dialogResult.Second);

            // Returns null rather than a status when the user does not confirm the dialog.
            return null;
        }

        #endregion

        #region ICalviNiaDocumentExporter Implementation

        public OperationStatus Export(Guid documentIdentifier, string targetDir)
        {
            try
            {
                IDocument document;
                using (_uowService.GetReadonlyScope())
                {
                    // First() throws when no document matches, and the catch below turns that into
                    // an error status.
                    document =
                        _dalFacade.Repositories.DocumentRepository.Query(
                            new CalviNiaDocumentQueryParam { Identifier = documentIdentifier.ToString() },
                            _dalFacade.Includes.DocumentIncludes.IncludeContent)
                            .First();
                }

                // The output name is the document's FileName inside the chosen folder.
                UploadToXls(document, Path.Combine(targetDir, document.FileName));

                GC.KeepAlive(document);
                return OperationStatus.Success;
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                // The user-facing text carries only ex.Message, while the log above records the
                // full message.
                return OperationStatus.Error(string.Format("Ошибка экспорта: {0}", ex.Message));
            }
        }

        #endregion

        private void UploadToXls(IDocument doc, string resultFileName)
        {
            var serializer = new XmlSerializer(typeof(row));
            // Rewinds the content stream before deserializing so reading starts at the beginning,
            // and rewinds it again afterwards for later readers of the same stream.
            doc.Content.Position = 0;
            var xmlRowModel = (row) serializer.Deserialize(doc.Content);
            doc.Content.Position = 0;

            // Writes the template to the target path first, replacing any existing file there; the
            // package below then opens that copy, fills it and saves it in place.
            File.WriteAllBytes(resultFileName, GetXlsTemplateContent());

            using (var package = new ExcelPackage(new FileInfo(resultFileName)))
            {
                // Only the first worksheet of the template is filled.
                var worksheet = package.Workbook.Worksheets.First();

                FillWorksheet(xmlRowModel, worksheet);

                package.Save();
            }
        }

        private void FillWorksheet(row doc, ExcelWorksheet worksheet)
        {
            // Every table value goes on row 15 of the template.
            var row = 15;

            //top
            worksheet.Cells[3, 1].Value = string.Format("по {0}", doc.excel_cell_top_1);
            var topCell2 = worksheet.Cells[6, 1];
            // The header cell at row 6, column A combines top_2 and top_3.
            topCell2.Value = string.Format("по состоянию на 01 {0} {1} года ", doc.excel_cell_top_2, doc.excel_cell_top_3);
            SetCellStyle(topCell2);

            //table
            var cellB = worksheet.Cells[row, 2];
            // Fields 01 to 17 map in order to columns B, C, D, G, H, I, M through V, and AB, so
            // the skipped columns keep their template contents.
            cellB.Value = doc.excel_cell_table_01;
            SetCellStyle(cellB);

            var cellC = worksheet.Cells[row, 3];
            cellC.Value = doc.excel_cell_table_02;
            SetCellStyle(cellC);

            var cellD = worksheet.Cells[row, 4];
            cellD.Value = doc.excel_cell_table_03;
            SetCellStyle(cellD);

            var cellG = worksheet.Cells[row, 7];
            cellG.Value = doc.excel_cell_table_04;
            SetCellStyle(cellG);

            var cellH = worksheet.Cells[row, 8];
            cellH.Value = doc.excel_cell_table_05;
            SetCellStyle(cellH);

            var cellI = worksheet.Cells[row, 9];
            cellI.Value = doc.excel_cell_table_06;
            SetCellStyle(cellI);

            var cellM = worksheet.Cells[row, 13];
            cellM.Value = doc.excel_cell_table_07;
            SetCellStyle(cellM);

            var cellN = worksheet.Cells[row, 14];
            cellN.Value = doc.excel_cell_table_08;
            SetCellStyle(cellN);

            var cellO = worksheet.Cells[row, 15];
            cellO.Value = doc.excel_cell_table_09;
            SetCellStyle(cellO);

            var cellP = worksheet.Cells[row, 16];
            cellP.Value = doc.excel_cell_table_10;
            SetCellStyle(cellP);

            var cellQ = worksheet.Cells[row, 17];
            cellQ.Value = doc.excel_cell_table_11;
            SetCellStyle(cellQ);

            var cellR = worksheet.Cells[row, 18];
            cellR.Value = doc.excel_cell_table_12;
            SetCellStyle(cellR);

            var cellS = worksheet.Cells[row, 19];
            cellS.Value = doc.excel_cell_table_13;
            SetCellStyle(cellS);

            var cellT = worksheet.Cells[row, 20];
            cellT.Value = doc.excel_cell_table_14;
            SetCellStyle(cellT);

            var cellU = worksheet.Cells[row, 21];
            cellU.Value = doc.excel_cell_table_15;
            SetCellStyle(cellU);

            var cellV = worksheet.Cells[row, 22];
            cellV.Value = doc.excel_cell_table_16;
            SetCellStyle(cellV);

            var cellAb = worksheet.Cells[row, 28];
            cellAb.Value = doc.excel_cell_table_17;
            SetCellStyle(cellAb);
            //footer

            worksheet.Cells[17, 3].Value = doc.excel_cell_footer_1;
            SetCellStyle(cellAb);

            // Footer values go to column C in rows 17 and 19, below the table row.
            worksheet.Cells[19, 3].Value = doc.excel_cell_footer_2;
            SetCellStyle(cellAb);
        }

        private byte[] GetXlsTemplateContent()
        {
            // Returns the template workbook as a byte array from the project resources.
            return Properties.Resources.Форма_1;
        }

        private void SetCellStyle(ExcelRange cell)
        {
            // Wraps text and centers it on both axes so long values stay readable inside the
            // template's fixed cell sizes.
            cell.Style.WrapText = true;
            cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            cell.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
        }


    }
}
