/*
 * Builds a two-row Excel sheet, runs ImportNdsPartActivity on it for the 0000080 form of version
 * 5.08, and checks the XML written into the document that the DAL's builder chain hands out. The
 * builder is set up so that any sequence of its fluent calls ending in ForRoute yields one
 * DocumentEntity. The activity passes that entity to its callback. The test then parses the
 * entity's content for the purchase-book rows and their total.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine;
using Moq;
using OfficeOpenXml;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// A VAT declaration's section imported from Excel by the activity the tax activity set gives
    /// the add-document screen (the set itself reaches printing, which needs WPF, so the activity is
    /// made as the set makes it).
    /// </summary>
    public class VatPartExcelImportTests
    {
        [Fact]
        public void PurchaseBookFromExcel_CarriesTheSumOfItsRowsDeductibleVat()
        {
            // A unique temp path for each run; the finally block below removes the file even when
            // the import throws.
            var file = Path.Combine(Path.GetTempPath(), "nds8-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets.Add("Раздел 8");
                sheet.Cells[1, 1].Value = "№";
                // Row 1 holds only a header, while rows 2 and 3 carry a number in column 1 and a
                // value in column 20. The assertions expect exactly these two rows, with 1000.5 +
                // 200.25 = 1200.75 as the total.
                sheet.Cells[2, 1].Value = 1;
                sheet.Cells[2, 20].Value = 1000.5;
                sheet.Cells[3, 1].Value = 2;
                sheet.Cells[3, 20].Value = 200.25;
                package.Save();
            }
            var part = new DocumentEntity(false, null);
            var built = new Mock<IEntityBuilder<IDocument>>();
            built.Setup(b => b.Done()).Returns(part);
            var builder = new Mock<IDocumentBuilder>();
            // Each fluent step returns the same builder, so the calls may come in any order before
            // ForRoute.
            builder.Setup(b => b.CreationDate(It.IsAny<DateTime>())).Returns(builder.Object);
            builder.Setup(b => b.Knd(It.IsAny<string>())).Returns(builder.Object);
            builder.Setup(b => b.Version(It.IsAny<decimal>())).Returns(builder.Object);
            builder.Setup(b => b.WithDocumentContentType(It.IsAny<DocumentContentType>())).Returns(builder.Object);
            builder.Setup(b => b.ForRoute(It.IsAny<ITaxRoute>())).Returns(built.Object);
            // DefaultValue.Mock lets the deep Repositories.DocumentRepository path below be set up
            // in one expression without null members on the way.
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(builder.Object);
            var info = Mock.Of<IFormInfo>(i => i.KND == "0000080" && i.Version == 5.08m && i.Key == "NO_NDS_8_1_003_01_05_08_01");
            IDocument imported = null;

            try
            {
                new ImportNdsPartActivity(file, new Mock<IDocument>().Object, info, d => imported = d, null, dal.Object,
                    Mock.Of<INameController>(n => n.GetDocumentId(It.IsAny<IParamsCatalog<object>>()) == "NO_NDS.8_7701_7701"),
                    new Mock<IVariableResources>().Object, new Mock<IParamsCatalog<object>>().Object).Run(new Mock<IProgressReport>().Object);
            }
            finally
            {
                File.Delete(file);
            }

            // The imported document must be the builder's own entity, not another object.
            Assert.Same(part, imported);
            // Rewound so that XDocument.Load parses the content from its start.
            part.Content.Position = 0;
            var book = XDocument.Load(part.Content).Root.Element("Документ").Element("КнигаПокуп");
            Assert.Equal(2, book.Elements("КнПокСтр").Count());
            // The total is compared as attribute text, so its formatting (a period as separator,
            // no trailing zeros) is checked too.
            Assert.Equal("1200.75", (string)book.Attribute("СумНДСВсКПк"));
        }
    }
}
