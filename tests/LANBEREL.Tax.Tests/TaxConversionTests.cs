/*
 * Tests the conversion that turns a demand for explanations into its answer. The factory picks a
 * conversion class by the demand document's version. The chosen conversion first checks whether a
 * stream is a demand and then writes the answer to a new stream, which the test loads as XML. The
 * demand's file id, document date and invoice row must carry over into the answer.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxConversionTests
    {
        /// <summary>
        /// One invoice row, number 17, with its three amounts and a legal-entity buyer; the asserts
        /// find it by number in the answer.
        /// </summary>
        private const string Demand =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"ON_TRNDS_7701_7701_7701234567770101001_20210201_1\" ВерсПрог=\"1.0\">" +
            "<Документ ДатаДок=\"01.02.2021\"><ПрилТребНДС><СведРазд12>" +
            "<ВыстСчФ_1735 НомСчФ=\"17\" ДатаСчФ=\"10.01.2021\" ОКВ=\"643\" СтоимТовБНалВс=\"100\" СумНалПокуп=\"20\" СтоимТовСНалВс=\"120\">" +
            "<СвПокуп><СведЮЛ ИННЮЛ=\"7709876543\" КПП=\"770901001\"/></СвПокуп></ВыстСчФ_1735>" +
            "</СведРазд12></ПрилТребНДС></Документ></Файл>";

        /// <summary>
        /// Each call gives a fresh stream at position 0. The first test hands the same stream to
        /// both CanConvertFrom and Convert.
        /// </summary>
        private static Stream Content(string xml)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(xml));
        }

        [Fact]
        public void DemandForExplanations_IsConvertedIntoItsAnswer()
        {
            var conversion = new XMLConversionFactory().GetTrndsToOttrndsConversion(new DocumentEntity(false, null) { Version = 5.01m });
            var source = Content(Demand);

            Assert.True(conversion.CanConvertFrom(source));
            XDocument answer;
            // Disposing the result stream through using happens only after XDocument.Load has read
            // it.
            using (var result = conversion.Convert(source))
                answer = XDocument.Load(result);

            Assert.Equal("ON_TRNDS_7701_7701_7701234567770101001_20210201_1", answer.Root.Attribute("ИдФайл").Value);
            Assert.Equal("01.02.2021", answer.Root.Element("Документ").Attribute("ДатаДок").Value);
            // The row is found by its НомСчФ attribute on any descendant, so the assert doesn't
            // depend on the row's element name or nesting.
            var row = answer.Descendants().Single(e => (string)e.Attribute("НомСчФ") == "17");
            Assert.Equal("120", (string)row.Attribute("СтоимТовСНалВс"));
            Assert.Equal("7709876543", (string)row.Descendants("СведЮЛ").Single().Attribute("ИННЮЛ"));
        }

        [Fact]
        public void ConversionIsChosenByTheVersionOfTheDemand()
        {
            var factory = new XMLConversionFactory();

            // Version 5.02 gets Trnds501ToOttrnds502Conversion and 5.05 gets
            // Trnds505ToOttrnds502Conversion.
            Assert.IsType<Trnds501ToOttrnds502Conversion>(factory.GetTrndsToOttrndsConversion(new DocumentEntity(false, null) { Version = 5.02m }));
            Assert.IsType<Trnds505ToOttrnds502Conversion>(factory.GetTrndsToOttrndsConversion(new DocumentEntity(false, null) { Version = 5.05m }));
        }

        [Fact]
        public void FileThatIsNotADemand_IsNotConverted()
        {
            var conversion = new XMLConversionFactory().GetTrndsToOttrndsConversion(new DocumentEntity(false, null) { Version = 5.01m });

            // A file whose root is not Файл must be refused before any conversion is tried.
            Assert.False(conversion.CanConvertFrom(Content("<?xml version=\"1.0\" encoding=\"utf-8\"?><Отчёт/>")));
        }
    }
}
