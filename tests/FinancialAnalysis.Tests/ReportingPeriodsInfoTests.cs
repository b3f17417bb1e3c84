using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Xml.Linq;
using LANBEREL.Repository;
using Xunit;

namespace FinancialAnalysis.Tests
{
    public class ReportingPeriodsInfoTests
    {
        /// <summary>
        /// The tax step takes the quarter of each declaration from the periodicity of its period code in
        /// the repository's ReportingPeriodsInfo.xml (ReportingPeriodInfoService reads it through WPF's
        /// resource stream, which doesn't run here: the resource is read from the built assembly as XML).
        /// </summary>
        [Fact]
        public void EachTaxPeriodCode_HasThePeriodicityOfItsQuarter()
        {
            byte[] content;
            using (var reader = new ResourceReader(typeof(OperationStatus).Assembly.GetManifestResourceStream("LANBEREL.Repository.g.resources")))
            {
                var stream = (Stream)reader.Cast<DictionaryEntry>().Single(e => (string)e.Key == "dictionaries/common/reportingperiodsinfo.xml").Value;
                content = new BinaryReader(stream).ReadBytes((int)stream.Length);
            }
            var periods = XDocument.Load(new StreamReader(new MemoryStream(content), Encoding.GetEncoding("windows-1251"))).Root.Elements("Period")
                .ToDictionary(p => (string)p.Attribute("Code"), p => (string)p.Attribute("Periodicity"));

            // The codes of the tax reporting schedule: months, quarters, half year, nine months and year.
            var codes = Enumerable.Range(1, 12).Select(m => m.ToString("00")).Concat(new[] { "21", "22", "23", "24", "31", "33", "34" });
            Assert.Equal(codes.OrderBy(c => c), periods.Keys.OrderBy(c => c));
            Assert.Equal(new[] { "month2", "month12", "quater1", "quater4", "quater2", "quater3", "year" },
                new[] { "02", "12", "21", "24", "31", "33", "34" }.Select(c => periods[c]));
        }
    }
}
