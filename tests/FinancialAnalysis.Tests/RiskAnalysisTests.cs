/*
 * Runs PfrPribevioRiskAnalyser.Analyse with a fixed set of answers and no filed documents, then
 * checks the risk level each criterion gives. The answers come from the nested Сведения class. The
 * document lists are passed first empty and then as null, and both must leave the report-mismatch
 * criterion at Неизвестно rather than fail.
 */
using System.Linq;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using Xunit;
using PfrDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;
using PribevioDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// Risk of a pension and social insurance audit from the company's answers and filed reports.
    /// </summary>
    public class RiskAnalysisTests
    {
        /// <summary>
        /// Answers with the company left null and the year fixed. The five flags default to false,
        /// and the test sets only two of them.
        /// </summary>
        private class Сведения : ИДополнительныеСведения
        {
            public ICompany Компания { get { return null; } }
            public int Год { get { return 2015; } }
            public bool СовместнаяПроверкаПФРиФСС { get; set; }
            public bool НеоднократноеВнесениеКорректировок { get; set; }
            public bool НесвоевременноеПредоставлениеСведений { get; set; }
            public bool ПрименениеПониженныхТарифов { get; set; }
            public bool НаличиеЗадолженности { get; set; }
        }

        [Fact]
        public void TheAnswersGiveTheirRisksAndMissingReportsLeaveTheRiskUnknown()
        {
            var сведения = new Сведения { СовместнаяПроверкаПФРиФСС = true, НаличиеЗадолженности = true };

            var result = new PfrPribevioRiskAnalyser().Analyse(null, 2015, Enumerable.Empty<PfrDocumentExchange>(),
                Enumerable.Empty<PribevioDocument>(), сведения, Enumerable.Empty<PribevioDocument>());

            // СовместнаяПроверкаПФРиФСС is true here, yet the expected periodicity risk is
            // НетРиска. НаличиеЗадолженности set to true gives ЕстьРиск, and the unset tariff flag
            // gives НетРиска.
            Assert.Equal(РискПроверки.НетРиска, result.ПоПериодичностиПроверок.РискПроверки);
            Assert.Equal(РискПроверки.ЕстьРиск, result.ПоНаличиюЗадолжностиСтраховыхВзносов.РискПроверки);
            Assert.Equal(РискПроверки.НетРиска, result.ПоПрименениюПонижающихТарифов.РискПроверки);
            Assert.Equal(РискПроверки.Неизвестно, result.ПоНесоответствиюВОтчетахНачисленийПРФиФСС.РискПроверки);

            // The wizard hands on no list where it loaded none.
            result = new PfrPribevioRiskAnalyser().Analyse(null, 2015, null, Enumerable.Empty<PribevioDocument>(), сведения, null);
            Assert.Equal(РискПроверки.Неизвестно, result.ПоНесоответствиюВОтчетахНачисленийПРФиФСС.РискПроверки);
        }
    }
}
