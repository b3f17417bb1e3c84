/*
 * Builds accounting reports in code with chosen balance lines and checks the soundness rows that
 * РасчетТаблицПоказателейФУ.Расчитать gives for them. Line and Report fill the СумОтч and СумПрдщ
 * columns. The two tests differ only in the previous total passed to Report, and that total
 * decides whether a second row appears.
 */
using System.Linq;
using FinancialAnalysis.LogicLayer.FinancialSoundness.Calculation;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// Financial soundness worked out from the balance sheet figures of an accounting report.
    /// </summary>
    public class FinancialSoundnessTests
    {
        /// <summary>
        /// Fills one balance line: current goes to СумОтч, previous goes to СумПрдщ and is zero
        /// when omitted, and СумПрдшв is always "0".
        /// </summary>
        private static ОПП_ВПТип Line(int current, int previous = 0)
        {
            return new ОПП_ВПТип { СумОтч = current.ToString(), СумПрдщ = previous.ToString(), СумПрдшв = "0" };
        }

        /// <summary>
        /// previousTotal becomes the СумПрдщ of both the Актив and Пассив totals. The other lines
        /// keep fixed figures, so only the presence of the previous-year row changes with it.
        /// </summary>
        private static NO_BUHOTCH_1_105_00_05_05_01 Report(int previousTotal)
        {
            var report = new NO_BUHOTCH_1_105_00_05_05_01();
            report.Документ.ОтчетГод = "2015";
            report.Документ.Баланс = new ФайлДокументБаланс
            {
                Актив = new ФайлДокументБалансАктив
                {
                    СумОтч = "1500", СумПрдщ = previousTotal.ToString(), СумПрдшв = "0",
                    ВнеОбА = new ФайлДокументБалансАктивВнеОбА { СумОтч = "400", СумПрдщ = "400", СумПрдшв = "0" },
                    ОбА = new ФайлДокументБалансАктивОбА { СумОтч = "1100", СумПрдщ = "0", СумПрдшв = "0", Запасы = Line(650, 100) }
                },
                Пассив = new ФайлДокументБалансПассив
                {
                    СумОтч = "1500", СумПрдщ = previousTotal.ToString(), СумПрдшв = "0",
                    Item = new ФайлДокументБалансПассивКапРез { СумОтч = "1000", СумПрдщ = "900", СумПрдшв = "0" },
                    ДолгосрОбяз = new ФайлДокументБалансПассивДолгосрОбяз { СумОтч = "100", СумПрдщ = "0", СумПрдшв = "0" },
                    КраткосрОбяз = new ФайлДокументБалансПассивКраткосрОбяз { СумОтч = "400", СумПрдщ = "0", СумПрдшв = "0", ЗаемСредств = Line(200) }
                }
            };
            return report;
        }

        [Fact]
        public void TheBalanceGivesTheSourcesOfStocksAndTheSoundnessClassOfEachYear()
        {
            var rows = new РасчетТаблицПоказателейФУ().Расчитать(new[] { Report(1000) }).ToList();

            Assert.Equal(new[] { 2015, 2014 }, rows.Select(r => r.Год));
            var current = rows[0];
            // 600 is Item 1000 less ВнеОбА 400. СД adds ДолгосрОбяз 100 to give 700, and ОИ adds
            // ЗаемСредств 200 to give 900.
            Assert.Equal(600, current.СОС);
            Assert.Equal(700, current.СД);
            Assert.Equal(900, current.ОИ);
            // The expected flags match each source set against Запасы 650: 600 falls short while
            // 700 and 900 cover it, which gives (0, 1, 1) and class II. In the previous column 900
            // − 400 = 500 already covers Запасы 100, which gives class I.
            Assert.Equal(new byte[] { 0, 1, 1 }, new[] { current.SФС, current.SФТ, current.SФО });
            Assert.Equal(КлассФУ.II, current.КлассФУ);
            Assert.Equal(КлассФУ.I, rows[1].КлассФУ);
        }

        [Fact]
        public void AnEmptyPreviousYearColumnGivesOnlyTheReportingYear()
        {
            var rows = new РасчетТаблицПоказателейФУ().Расчитать(new[] { Report(0) }).ToList();

            Assert.Equal(2015, rows.Single().Год);
        }
    }
}
