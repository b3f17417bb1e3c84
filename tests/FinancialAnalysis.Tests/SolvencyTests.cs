/*
 * Builds a report whose КраткосрОбяз lines are all zero and which has no ДолгосрОбяз, and expects
 * РасчетТаблицПоказателейПС to throw for it. The message has to begin with the year from ОтчетГод
 * and list only the lines that are zero.
 */
using System;
using System.Linq;
using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency.Calculation;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// The solvency ratios divide by lines of the balance: a year whose divisor lines are zero is
    /// refused with the lines named, not worked out.
    /// </summary>
    public class SolvencyTests
    {
        [Fact]
        public void AYearWithoutShortTermLiabilities_IsRefusedNamingTheYearAndTheZeroLines()
        {
            var report = new NO_BUHOTCH_1_105_00_05_05_01();
            report.Документ.ОтчетГод = "2015";
            report.Документ.Баланс = new ФайлДокументБаланс
            {
                Актив = new ФайлДокументБалансАктив
                {
                    СумОтч = "1500", СумПрдщ = "0", СумПрдшв = "0",
                    ВнеОбА = new ФайлДокументБалансАктивВнеОбА { СумОтч = "400", СумПрдщ = "0", СумПрдшв = "0" },
                    ОбА = new ФайлДокументБалансАктивОбА { СумОтч = "1100", СумПрдщ = "0", СумПрдшв = "0" }
                },
                Пассив = new ФайлДокументБалансПассив
                {
                    СумОтч = "1500", СумПрдщ = "0", СумПрдшв = "0",
                    Item = new ФайлДокументБалансПассивКапРез { СумОтч = "1500", СумПрдщ = "0", СумПрдшв = "0" },
                    КраткосрОбяз = new ФайлДокументБалансПассивКраткосрОбяз { СумОтч = "0", СумПрдщ = "0", СумПрдшв = "0" }
                }
            };

            // Assert.Throws needs exactly System.Exception, not a subclass. ToList forces the
            // sequence, so a lazily produced result still throws inside the lambda.
            var error = Assert.Throws<Exception>(() => new РасчетТаблицПоказателейПС().Расчитать(new[] { report }).ToList());

            Assert.StartsWith("В декларации за 2015 год обнаружены ошибки:", error.Message);
            Assert.Contains("строка1500 равна 0", error.Message);
            // строка1500 is named as zero and строка1200 is not, so lines with a nonzero figure
            // must be left out of the list.
            Assert.DoesNotContain("строка1200", error.Message);
        }
    }
}
