/*
 * Builds the tax analysis from hand-written УСН and ЕНВД returns. It checks how figures are
 * summed, how a return with an empty section is reported, and that an unknown format version
 * yields no figure. Declaration makes a tax document of a given KND and version whose Content
 * holds the XML.
 */
using System.IO;
using System.Linq;
using System.Text;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Tax.DAL.Entities;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// Tax analysis of a company built from its filed returns.
    /// </summary>
    public class TaxAnalysisTests
    {
        private static IDocument Declaration(string knd, decimal version, string xml)
        {
            var document = new DocumentEntity(false, null) { Knd = knd, Version = version };
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            // The write leaves the position at the end, so rewinding makes Content readable from
            // its first byte.
            document.Content.Position = 0;
            return document;
        }

        private const string Usn = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.04\"><Документ КНД=\"1152017\"><УСН>"
            + "<РасчНал1><Доход СумЗаНалПер=\"20000\"/><Исчисл СумЗаНалПер=\"1200\"/><УменНал СумЗаНалПер=\"500\"/></РасчНал1>"
            + "</УСН></Документ></Файл>";

        private const string Envd = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.05\"><Документ КНД=\"1152016\"><ЕНВД>"
            + "<СумНалПУ ОКТМО=\"45000000\" НалПУ=\"300\"/><СумНалПУ ОКТМО=\"46000000\" НалПУ=\"150\"/>"
            + "</ЕНВД></Документ></Файл>";

        [Fact]
        public void TheReportSumsEachTaxOverItsReturnsAndGroupsTheSpecialRegimes()
        {
            var builder = new TaxAnalysisBuilderConfigurate().Configurate(null);
            builder.SetZENDATRA(new[] { Declaration("1152017", 5.04m, Usn), Declaration("1152016", 5.05m, Envd) });
            builder.SetTrading(40);

            var report = builder.Build();

            Assert.False(report.HasErrors, string.Join("; ", report.Errors));
            // 700 is Исчисл 1200 less УменНал 500, and Доход 20000 is not summed. ЕНВД adds НалПУ
            // over both ОКТМО: 300 + 150 = 450.
            Assert.Equal(700, report.Table.УСН);
            Assert.Equal(450, report.Table.ЕНВД);
            // 1150 is УСН 700 + ЕНВД 450. Налоги stays null because no return of its kind is
            // given. Всего is 1150 + 40 from SetTrading, which makes 1190.
            Assert.Equal(1150, report.Table.СпециальныеНалоги);
            Assert.Null(report.Table.Налоги);
            Assert.Equal(40, report.Table.МестныеНалоги);
            Assert.Equal(1190d, report.Table.Всего);
        }

        [Fact]
        public void AReturnWithoutItsTaxSectionsIsReportedAndLeftOutOfTheSum()
        {
            var empty = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.04\"><Документ КНД=\"1152017\"><УСН/></Документ></Файл>";
            var builder = new TaxAnalysisBuilderConfigurate().Configurate(null);
            builder.SetZENDATRA(new[] { Declaration("1152017", 5.04m, Usn), Declaration("1152017", 5.04m, empty) });

            var report = builder.Build();

            Assert.True(report.HasErrors);
            Assert.Contains("УСН", report.Errors.Single());
            // The one readable return still gives 700, so the bad return is reported once and
            // dropped without spoiling the others.
            Assert.Equal(700, report.Table.УСН);
        }

        [Fact]
        public void AReturnOfAnUnknownFormatVersionGivesNoFigure()
        {
            var builder = new TaxAnalysisBuilderConfigurate().Configurate(null);
            builder.SetZENDATRA(new[] { Declaration("1152017", 5.03m, Usn) });

            var report = builder.Build();

            // With version 5.03 the return yields nothing, so УСН is null and Всего is null too
            // rather than 0.
            Assert.Null(report.Table.УСН);
            Assert.Null(report.Table.Всего);
        }
    }
}
