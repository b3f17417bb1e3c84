/*
 * Exports one labour report document through CalviNiaDocumentExporter and checks the workbook it
 * writes. The document repository returns a document whose content is an XML row of excel_cell_*
 * elements. The exporter writes a workbook named after the document's FileName into a fresh
 * temporary directory. The test then opens that workbook with EPPlus and reads the filled cells.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Logging;
using Moq;
using OfficeOpenXml;
using Xunit;

namespace LANBEREL.CalviNia.Tests
{
    public class CalviNiaExportTests
    {
        [Fact]
        public void LabourDocument_Exported_FillsTheFormsSheet()
        {
            // DefaultValue.Mock makes Repositories and DocumentRepository return mocks of their
            // own, which Mock.Get can then reach to add a setup.
            var dal = new Mock<ICalviNiaDalFacade> { DefaultValue = DefaultValue.Mock };
            var content = new MemoryStream(Encoding.UTF8.GetBytes("<row><excel_cell_top_1>Москве</excel_cell_top_1><excel_cell_top_2>октября</excel_cell_top_2>"
                + "<excel_cell_top_3>2018</excel_cell_top_3><excel_cell_table_01>ООО Ромашка</excel_cell_table_01><excel_cell_table_17>7</excel_cell_table_17>"
                + "<excel_cell_footer_1>Иванов И.И.</excel_cell_footer_1></row>"));
            var document = Mock.Of<IDocument>(d => d.FileName == "Форма 1.xlsx" && d.Content == content);
            Mock.Get(dal.Object.Repositories.DocumentRepository)
                .Setup(r => r.Query(It.IsAny<CalviNiaDocumentQueryParam>(), It.IsAny<IInclude<IDocument>[]>())).Returns(new[] { document });
            // The exporter the module registers for ICalviNiaDocumentExporter (its start is tested apart).
            var exporter = new CalviNiaDocumentExporter(new Mock<ICalviNiaUoWService> { DefaultValue = DefaultValue.Mock }.Object, dal.Object,
                null, new Mock<ILoggerFacade>().Object);
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                // The query setup accepts any parameters, so any new identifier yields the one
                // document.
                var status = exporter.Export(Guid.NewGuid(), directory);

                Assert.True(status.IsSuccess, status.ErrorDescription);
                using (var package = new ExcelPackage(new FileInfo(Path.Combine(directory, "Форма 1.xlsx"))))
                {
                    var sheet = package.Workbook.Worksheets.Single();
                    Assert.Equal("по Москве", sheet.Cells["A3"].Value);
                    // The date cell joins fixed text with top_2 and top_3: "октября" and "2018"
                    // give "по состоянию на 01 октября 2018 года ", with the trailing space
                    // included.
                    Assert.Equal("по состоянию на 01 октября 2018 года ", sheet.Cells["A6"].Value);
                    Assert.Equal("ООО Ромашка", sheet.Cells["B15"].Value);
                    // Convert.ToInt32 lets the check pass whether the cell holds the number or its
                    // text.
                    Assert.Equal(7, Convert.ToInt32(sheet.Cells["AB15"].Value));
                    Assert.Equal("Иванов И.И.", sheet.Cells["C17"].Value);
                }
            }
            finally { Directory.Delete(directory, true); }
        }
    }
}
