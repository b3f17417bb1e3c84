using System.IO;
using System.Linq;
using System.Text;
using FinancialAnalysis.LogicLayer.FinancialResults.Calculation;
using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency.Calculation;
using FinancialAnalysis.LogicLayer.MarketStability.Calculation;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// The yearly tables built from several reports, newest first: each year comes once.
    /// </summary>
    public class ReportYearsTests
    {
        // Every line holds 10 in the reporting year and the given sums in the earlier columns.
        private static NO_BUHOTCH_1_105_00_05_05_01 Report(int year, string previous, string prePrevious)
        {
            var xml = ("<Файл ИдФайл=\"1\" ВерсПрог=\"1\" ВерсФорм=\"5.05\"><Документ КНД=\"0710099\" ДатаДок=\"20.03.2016\" Период=\"34\" ОтчетГод=\"" + year + "\" ОКЕИ=\"384\">"
                + "<Баланс ОКУД=\"0710001\"><Актив S><ВнеОбА S/><ОбА S><Запасы S/></ОбА></Актив><Пассив S><КапРез S/><ДолгосрОбяз S/><КраткосрОбяз S/></Пассив></Баланс>"
                + "<ПрибУб ОКУД=\"0710002\"><ЧистПрибУб СумОтч=\"10\" СумПред=\"" + previous + "\"/></ПрибУб></Документ></Файл>")
                .Replace(" S", string.Format(" СумОтч=\"10\" СумПрдщ=\"{0}\" СумПрдшв=\"{1}\"", previous, prePrevious));
            using (var content = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return NO_BUHOTCH_1_105_00_05_05_01.Create(content);
        }

        [Fact]
        public void AnOlderReportGivesTheYearsThatTheNewerOneLacks_AndNoneTwice()
        {
            // The 2015 report lacks its previous year, so the 2014 report gives 2014 and 2013.
            var results = new РасчетТаблицПоказателейФР().Расчитать(new[] { Report(2015, "0", "0"), Report(2014, "10", "10") });
            Assert.Equal(new[] { 2015, 2014, 2013 }, results.Select(r => r.Год));

            // The 2015 balance lacks its pre-previous year, so the 2014 report adds 2013 and 2012.
            var reports = new[] { Report(2015, "10", "0"), Report(2014, "10", "10") };
            Assert.Equal(new[] { 2015, 2014, 2013, 2012 }, new РасчетТаблицПоказателейРУ().Расчитать(reports).Select(r => r.Год));
            Assert.Equal(new[] { 2015, 2014, 2013, 2012 }, new РасчетТаблицПоказателейЛБ().Расчитать(reports).Select(r => r.Год));
        }
    }
}
