using System.IO;
using System.Text;
using LANBEREL.Pribevio.FormInfrastructure.Enums;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using Xunit;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// The reporting year and quarter that pre-fill a form are read from the 4-FSS report's title
    /// by the paths of the embedded parameter map.
    /// </summary>
    public class SearchParamMapTests
    {
        [Fact]
        public void YearAndQuarter_AreReadFromTheReportTitle()
        {
            var config = SearchParamConfig.Load("LANBEREL.Pribevio.FormInfrastructure.SearchParams.Configuration.Implementation_Xml.SearchParamMap.xml", typeof(SearchParamConfig).Assembly);
            var service = new SearchParamService(config);
            var report = new MemoryStream(Encoding.UTF8.GetBytes(
                "<F4REPORT xmlns=\"http://fz122.pribevio.ru\"><TITLE REG_NUM=\"7701000001\" YEAR_NUM=\"2017\" QUART_NUM=\"6\"/></F4REPORT>"));

            Assert.Equal("2017", service.GetParamValue(report, PribevioReportParams.YEAR));
            Assert.Equal("6", service.GetParamValue(report, PribevioReportParams.QUART));
        }
    }
}
