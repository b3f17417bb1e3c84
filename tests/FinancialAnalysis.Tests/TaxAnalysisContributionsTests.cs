/*
 * Gives the tax analysis builder a land tax return, a 4-ФСС report and a pension exchange holding
 * an РСВ-1, and checks each summed line of the resulting table. Content turns XML into a stream
 * for the Moq documents, and LandTax makes a tax document of one fixed KND. Each test sets its
 * sources on a builder from Configurate(null) before calling Build.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using Moq;
using Xunit;
using PfrDocument = LANBEREL.Pfr.DAL.Entities.IDocument;
using PribevioDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using TaxDocument = LANBEREL.Tax.DAL.Entities.IDocument;

namespace FinancialAnalysis.Tests
{
    public class TaxAnalysisContributionsTests
    {
        private static MemoryStream Content(string xml)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(xml));
        }

        private static TaxDocument LandTax(decimal version, string xml)
        {
            // Version selects the land tax format; the tests use 5.04 and 5.06.
            var document = new DocumentEntity(false, null) { Knd = "1153005", Version = version };
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            return document;
        }

        /// <summary>
        /// What the wizard's steps collect for a year: the land tax returns among the tax documents, the
        /// 4-ФСС reports and the pension exchanges with their РСВ-1, each summed into its line and the total.
        /// </summary>
        [Fact]
        public void TheReportSumsTheLandTaxAndTheInsuranceContributionsOfTheCollectedDocuments()
        {
            var fss = Mock.Of<PribevioDocument>(d => d.Year == 2015 && d.Content == Content(
                "<F4REPORT xmlns=\"http://fz122.pribevio.ru\"><F4INF1 S2R3=\"1000\" Ch1=\"100\" Ch2=\"100\" Ch3=\"100\"/><F4INFO T7R3C1=\"50\" T7R5C1=\"10\" T7R6C1=\"10\" T7R7C1=\"10\"/></F4REPORT>"));
            var rsv1 = Mock.Of<PfrDocument>(d => d.DocumentType == PFRDocumentType.RSV_1_2015 && d.Content == Content(
                "<ФайлПФР><ПачкаВходящихДокументов><РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015>"
                + "<Раздел1РасчетПоНачисленнымУплаченным2014><НачисленоСначалаРасчетногоПериода><ВсегоСначалаРасчетногоПериода>"
                + "<СтраховыеВзносыОПС>22000</СтраховыеВзносыОПС><ВзносыПоДопТарифу1>600</ВзносыПоДопТарифу1><СтраховыеВзносыОМС>5100</СтраховыеВзносыОМС>"
                + "</ВсегоСначалаРасчетногоПериода></НачисленоСначалаРасчетногоПериода></Раздел1РасчетПоНачисленнымУплаченным2014>"
                + "</РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015></ПачкаВходящихДокументов></ФайлПФР>"));
            // The РСВ-1 sits one transaction deep inside the exchange, so the 27700 below can only
            // come from reading through Transactions and then Documents.
            var exchange = Mock.Of<IDocumentExchange>(e => e.Transactions == new[] { Mock.Of<ITransaction>(t => t.Documents == (IEnumerable<PfrDocument>)new[] { rsv1 }) });
            var builder = new TaxAnalysisBuilderConfigurate().Configurate(null);
            builder.SetZENDATRA(new[] { LandTax(5.04m, "<Файл><Документ><ЗемНалНД><СумПУ НалИсчисл=\"2400\" НалПУ=\"600\"/><СумПУ НалИсчисл=\"100\"/></ЗемНалНД></Документ></Файл>") });
            builder.SetPRIBEVIO(new[] { fss });
            builder.SetPFR(new[] { exchange });

            var report = builder.Build();

            // The errors are joined into the failure message, so a broken source shows why it
            // failed.
            Assert.False(report.HasErrors, string.Join("; ", report.Errors));
            // 2500 is НалИсчисл 2400 + 100 over both СумПУ elements, and НалПУ 600 is not counted.
            // With no trading fee set, МестныеНалоги equals the land tax.
            Assert.Equal(2500, report.Table.ЗемельныйНалог);
            Assert.Equal(2500, report.Table.МестныеНалоги);
            // 4-ФСС: table 1 line 2, 1000 + 300 over the last three months; table 7 line 2, 50 + 30.
            Assert.Equal(1380d, report.Table.ВзносыФСС);
            // 27700 is 22000 + 600 + 5100, taken from СтраховыеВзносыОПС, ВзносыПоДопТарифу1 and
            // СтраховыеВзносыОМС.
            Assert.Equal(27700d, report.Table.ВзносыНаОПСиОМС);
            Assert.Equal(2500 + 1380 + 27700d, report.Table.Всего);
        }

        [Fact]
        public void ALandTaxReturnOfFormat506_GivesItsComputedTax()
        {
            var builder = new TaxAnalysisBuilderConfigurate().Configurate(null);
            builder.SetZENDATRA(new[] { LandTax(5.06m, "<Файл><Документ><ЗемНалНД><СумПУ НалИсчисл=\"1800\"/></ЗемНалНД></Документ></Файл>") });

            // Format 5.06 reads НалИсчисл the same way, so its single 1800 becomes the land tax.
            Assert.Equal(1800, builder.Build().Table.ЗемельныйНалог);
        }
    }
}
