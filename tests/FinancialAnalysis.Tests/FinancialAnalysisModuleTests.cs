/*
 * Runs the financial analysis module's view models without a window. A shared background
 * Dispatcher is registered as UIThreadDispatcher.Instance before any view model is built.
 * Calculators, facades and repositories are built with Moq, and calculators reach the result views
 * through the module's internal documents-changed event, which is invoked by reflection. Each test
 * polls with WaitUntil until the busy flag clears, then checks the adapter, the errors or the
 * document list. Two tests order overlapping requests with ManualResetEventSlim gates so the older
 * request finishes last, and expect its result to be dropped.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.FinancialSoundness;
using FinancialAnalysis.LogicLayer.FinancialSoundness.Calculation;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using FinancialAnalysis.Module.Views;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using PfrConnection = LANBEREL.Pfr.DAL.Entities.IConnection;
using PfrDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;
using PfrTransaction = LANBEREL.Pfr.DAL.Entities.ITransaction;
using PribevioDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// The financial analysis module's views of a company's analysis: the extended report from its
    /// accounting reports, the audit risk step and the steps of the transition-to-USN wizard.
    /// </summary>
    public class FinancialAnalysisModuleTests
    {
        /// <summary>
        /// The UI thread the view models hand their results to; in the program the application
        /// object makes it.
        /// </summary>
        private static readonly Lazy<Dispatcher> Ui = new Lazy<Dispatcher>(() =>
        {
            // The thread's dispatcher loop runs for the life of the test process. The event holds
            // the factory until that thread has created its Dispatcher.
            Dispatcher dispatcher = null;
            var ready = new ManualResetEventSlim();
            new Thread(() => { dispatcher = Dispatcher.CurrentDispatcher; ready.Set(); Dispatcher.Run(); }) { IsBackground = true }.Start();
            ready.Wait();
            // Writes the dispatcher into UIThreadDispatcher's static Instance by reflection. Lazy
            // runs this factory only once, so every test of the class shares it.
            typeof(UIThreadDispatcher).GetProperty("Instance").SetValue(null, dispatcher);
            return dispatcher;
        });

        /// <summary>
        /// The full name set here comes back as CompanyName in the risk and USN steps.
        /// </summary>
        private readonly ICompany _company = Mock.Of<ICompany>(c => c.CompanyFullName == "ООО Ромашка" && c.TaxpayerType == TaxpayerTypeEnum.Organization);

        public FinancialAnalysisModuleTests()
        {
            // Reading Ui.Value makes sure the dispatcher exists before any view model in a test is
            // created.
            Assert.NotNull(Ui.Value);
        }

        private static void WaitUntil(Func<bool> done)
        {
            // Polls every 10 ms for up to 60 seconds, then checks once more, so a timeout fails
            // the test instead of letting it go on with stale state.
            var deadline = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < deadline) Thread.Sleep(10);
            Assert.True(done());
        }

        private static ОПП_ВПТип Line(int current, int previous = 0)
        {
            // A report line with current and previous sums as text; the third sum is always "0".
            return new ОПП_ВПТип { СумОтч = current.ToString(), СумПрдщ = previous.ToString(), СумПрдшв = "0" };
        }

        /// <summary>An accounting report of 2015 with its balance sheet.</summary>
        private static NO_BUHOTCH_1_105_00_05_05_01 BalanceReport()
        {
            // Only the year and the balance are filled. Assets of 1500 are 400 non-current plus
            // 1100 current, and liabilities of 1500 are 1000 capital plus 100 long-term plus 400
            // short-term.
            var report = new NO_BUHOTCH_1_105_00_05_05_01();
            report.Документ.ОтчетГод = "2015";
            report.Документ.Баланс = new ФайлДокументБаланс
            {
                Актив = new ФайлДокументБалансАктив
                {
                    СумОтч = "1500", СумПрдщ = "1000", СумПрдшв = "0",
                    ВнеОбА = new ФайлДокументБалансАктивВнеОбА { СумОтч = "400", СумПрдщ = "400", СумПрдшв = "0" },
                    ОбА = new ФайлДокументБалансАктивОбА { СумОтч = "1100", СумПрдщ = "0", СумПрдшв = "0", Запасы = Line(650, 100) }
                },
                Пассив = new ФайлДокументБалансПассив
                {
                    СумОтч = "1500", СумПрдщ = "1000", СумПрдшв = "0",
                    Item = new ФайлДокументБалансПассивКапРез { СумОтч = "1000", СумПрдщ = "900", СумПрдшв = "0" },
                    ДолгосрОбяз = new ФайлДокументБалансПассивДолгосрОбяз { СумОтч = "100", СумПрдщ = "0", СумПрдшв = "0" },
                    КраткосрОбяз = new ФайлДокументБалансПассивКраткосрОбяз { СумОтч = "400", СумПрдщ = "0", СумПрдшв = "0", ЗаемСредств = Line(200) }
                }
            };
            return report;
        }

        /// <summary>
        /// The module's calculator over the selected documents, configured as the analysis query
        /// panel configures it.
        /// </summary>
        private ICompanyCalculator Configurate(params IDocument[] selected)
        {
            // Reload returns the same document it was given, so the calculator works on the
            // selected documents as passed in.
            var repository = new Mock<IDocumentRepository>();
            repository.Setup(r => r.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>())).Returns((IDocument d, IInclude<IDocument>[] i) => d);
            // DefaultValue.Mock makes the facade's and the unit-of-work service's unset mockable
            // members return further Moq objects instead of null.
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(f => f.Repositories.DocumentRepository).Returns(repository.Object);
            // Each call gets a new UnityContainer, so no registrations carry over between tests.
            return new CompanyConfigurateCalculator(new UnityContainer(), dal.Object, new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Configurate(_company, selected);
        }

        /// <summary>
        /// Publishes the calculator to the result views as the analysis query panel does (the
        /// event is internal to the module, so it is published by name).
        /// </summary>
        private static void Publish(IEventAggregator aggregator, ICompanyCalculator calculator)
        {
            // Both types are looked up by full name with throwOnError true, so a missing type
            // throws here instead of publishing nothing.
            var module = typeof(FinancialSoundnessViewModel).Assembly;
            var changed = module.GetType("FinancialAnalysis.Module.Events.FinancialStabilityDocumentsChanged", true);
            // The event argument is constructed from the calculator alone.
            var arg = Activator.CreateInstance(module.GetType("FinancialAnalysis.Module.Events.FinancialStabilityDocumentsChangedArg", true), calculator);
            // GetEvent<T>() and Publish are called by reflection because the event type is only
            // known at run time.
            var ev = typeof(IEventAggregator).GetMethod("GetEvent").MakeGenericMethod(changed).Invoke(aggregator, null);
            ev.GetType().GetMethod("Publish").Invoke(ev, new[] { arg });
        }

        [Fact]
        public void TheBalanceOfTheSelectedReport_FillsTheSoundnessTableOfTheExtendedReport()
        {
            var aggregator = new EventAggregator();
            var soundness = new FinancialSoundnessViewModel(aggregator);
            // The logic layer's own table over the report: the module's calculator can't read a
            // report file here (the format's enumerations have no values yet).
            var rows = new РасчетТаблицПоказателейФУ().Расчитать(new[] { BalanceReport() }).ToList();
            // The calculator returns a soundness report with this company and the rows computed
            // above as its Table.
            var calculator = Mock.Of<ICompanyCalculator>(c => c.GetReport<ИФинансоваяУстойчивость>() ==
                Mock.Of<ICompanyReport<ИФинансоваяУстойчивость>>(r => r.Company == _company && r.Table == rows));

            Publish(aggregator, calculator);

            // Waits until the adapter is set and the view is no longer busy, since the view model
            // handles the event away from the test thread.
            WaitUntil(() => soundness.Adapter != null && !soundness.IsBusy);
            var table = soundness.Adapter.Tables.Single();
            // Oldest year first, an empty column before the two years the report covers.
            Assert.Equal(new[] { 2013, 2014, 2015 }, table.Columns.Select(c => c.Год));
            Assert.Null(table.Columns.First().СОС);
            // The 2015 figure of 600 equals capital 1000 less non-current assets 400 from
            // BalanceReport.
            Assert.Equal(600, table.Columns.Last().СОС);
            Assert.Equal(КлассФУ.II, table.Columns.Last().КлассФУ);
            Assert.Equal(2014, table.Result.ГодНачало);
            Assert.Equal(2015, table.Result.ГодКонец);
            // The result's change is measured from 2014 to 2015, the two years the report covers.
            Assert.Equal(600 - table.Columns.ElementAt(1).СОС, table.Result.ИзмененияСОС);
            Assert.NotEmpty(table.Description);
        }

        [Fact]
        public void AnOlderCalculationFinishingLate_DoesNotReplaceTheNewerReport()
        {
            var aggregator = new EventAggregator();
            var soundness = new FinancialSoundnessViewModel(aggregator);
            var rows = new РасчетТаблицПоказателейФУ().Расчитать(new[] { BalanceReport() }).ToList();
            var olderStarted = new ManualResetEventSlim();
            var olderGo = new ManualResetEventSlim();
            var olderDone = new ManualResetEventSlim();
            // The older report carries an error, so if its late result won, HasErrors would be
            // true.
            var older = Mock.Of<ICompanyReport<ИФинансоваяУстойчивость>>(r => r.HasErrors == true && r.Errors == new[] { "Старые документы" });
            var newer = new Mock<ICompanyReport<ИФинансоваяУстойчивость>>();
            // The older calculation ends while the newer table is being built.
            newer.Setup(r => r.Table).Returns(() => { olderGo.Set(); olderDone.Wait(5000); Thread.Sleep(200); return rows; });
            var olderCalculator = new Mock<ICompanyCalculator>();
            // The older calculation signals that it has started, then blocks until the newer table
            // is read.
            olderCalculator.Setup(c => c.GetReport<ИФинансоваяУстойчивость>()).Returns(() => { olderStarted.Set(); olderGo.Wait(); olderDone.Set(); return older; });

            Publish(aggregator, olderCalculator.Object);
            // The newer calculator is published only after the older calculation is running, so
            // the two always overlap in this order.
            olderStarted.Wait();
            Publish(aggregator, Mock.Of<ICompanyCalculator>(c => c.GetReport<ИФинансоваяУстойчивость>() == newer.Object));

            // Waits for either outcome, so a wrong result fails on the asserts below instead of
            // timing out.
            WaitUntil(() => (soundness.Adapter != null || soundness.HasErrors) && !soundness.IsBusy);
            Assert.False(soundness.HasErrors);
            Assert.NotNull(soundness.Adapter);
        }

        [Fact]
        public void TheListOfAnEarlierChosenPfrConnection_FinishingLate_DoesNotReplaceTheListOfTheChosenOne()
        {
            // Random identifiers keep the two connections apart; the query compares them as
            // strings to decide which branch to take.
            var earlier = Mock.Of<PfrConnection>(c => c.Identifier == Guid.NewGuid());
            var chosen = Mock.Of<PfrConnection>(c => c.Identifier == Guid.NewGuid());
            // Each call builds a new period 1 exchange with one RSV_1 transaction, so the two
            // reports differ only by identity and Assert.Same can tell them apart.
            Func<PfrDocumentExchange> rsv1 = () => Mock.Of<PfrDocumentExchange>(e => e.PeriodCode == "1"
                && e.Transactions == new[] { Mock.Of<PfrTransaction>(t => t.MainDocument.DocumentType == LANBEREL.Pfr.Repository.Enums.PFRDocumentType.RSV_1) });
            PfrDocumentExchange earlierReport = rsv1(), chosenReport = rsv1();
            var earlierAsked = new ManualResetEventSlim();
            var earlierGo = new ManualResetEventSlim();
            var earlierRead = new ManualResetEventSlim();
            var pfr = new Mock<LANBEREL.Pfr.DAL.IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            pfr.Setup(f => f.Repositories.ExchangeRepository.Query(It.IsAny<LANBEREL.Pfr.DAL.PfrExchangeQueryParam>(), It.IsAny<IInclude<PfrDocumentExchange>[]>()))
                .Returns((LANBEREL.Pfr.DAL.PfrExchangeQueryParam p, IInclude<PfrDocumentExchange>[] i) =>
                {
                    // The chosen connection's query returns at once. Any other query signals that
                    // it was asked, then blocks until the test releases it or five seconds pass.
                    if (p.RelatedConnectionsIdentifiers.Single() == chosen.Identifier.ToString())
                        return new[] { chosenReport };
                    earlierAsked.Set();
                    earlierGo.Wait(5000);
                    return new[] { earlierReport };
                });
            var statuses = new Mock<LANBEREL.Pfr.LogicLayer.IDocumentStatusDetector>();
            statuses.Setup(d => d.Get(It.IsAny<PfrDocumentExchange>())).Returns(LANBEREL.Infrastructure.DAL.Enums.StatementStatus.New);
            // The setup for earlierReport comes later and is more specific than the any-exchange
            // one, so Moq uses it for that report and it signals when the late earlier list is
            // read.
            statuses.Setup(d => d.Get(earlierReport)).Callback(() => earlierRead.Set()).Returns(LANBEREL.Infrastructure.DAL.Enums.StatementStatus.New);
            // Apart from the PFR facade, its unit-of-work service and the status detector, the
            // constructor arguments are null in this test.
            var list = new PribevioPfrRiskAnalysisDocumentListViewModel(pfr.Object, new Mock<LANBEREL.Pfr.DAL.IPfrUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                null, null, null, null, null, statuses.Object, null, null, null, null);

            // The user picks one connection and, while its reports are still being read, another.
            list.SelectedPfrConnection = earlier;
            // The second connection is chosen while the first query is blocked, as happens when
            // the user switches quickly.
            earlierAsked.Wait(5000);
            list.SelectedPfrConnection = chosen;
            WaitUntil(() => list.PfrDocuments != null && list.PfrDocuments.Any() && !list.IsBusy);
            // The earlier query is released only after the chosen list has loaded. Waiting for its
            // status lookup and then 200 ms gives the late result time to reach the list, which
            // must still hold the chosen report.
            earlierGo.Set();
            earlierRead.Wait(5000);
            Thread.Sleep(200);

            Assert.Same(chosenReport, list.PfrDocuments.Single().DocumentExchange);
        }

        [Fact]
        public void AReportWithoutContent_IsReportedByEveryResultView_WithoutTables()
        {
            var aggregator = new EventAggregator();
            var soundness = new FinancialSoundnessViewModel(aggregator);
            var results = new FinancialResultsViewModel(aggregator);

            // A document without content, named only by its file name, goes through the real
            // CompanyConfigurateCalculator. Both views share the aggregator, so each must receive
            // the same missing-content message and build no adapter.
            Publish(aggregator, Configurate(new DocumentEntity(false, null) { OriginalName = "NO_BUHOTCH_2015.xml" }));

            WaitUntil(() => soundness.HasErrors && results.HasErrors && !soundness.IsBusy && !results.IsBusy);
            Assert.Equal("Содержимое документа NO_BUHOTCH_2015.xml отсутствует.", soundness.Errors.Single());
            Assert.Equal(soundness.Errors, results.Errors);
            Assert.Null(soundness.Adapter);
            Assert.Null(results.Adapter);
        }

        [Fact]
        public void TheRiskStep_AnalysesTheYearBeforeTheChosenOne_FromTheAnswersAndReports()
        {
            // The step gets year 2016, empty document lists and two answers set to true. It
            // analyses 2015: it expects no risk by check frequency, a risk from insurance
            // contribution debt, and an unknown result for the accrual mismatch check.
            var step = new ResultPribevioPfrAnalysisStepViewModel(new EventAggregator(), null);
            var answers = Mock.Of<ИДополнительныеСведения>(a => a.СовместнаяПроверкаПФРиФСС == true && a.НаличиеЗадолженности == true);

            step.ContextInit(new ResultPribevioPfrAnalysisStepContext(_company, 2016, Enumerable.Empty<PfrDocumentExchange>(),
                Enumerable.Empty<PribevioDocument>(), answers, Enumerable.Empty<PribevioDocument>()), null);

            WaitUntil(() => !step.IsBusy);
            Assert.Equal("ООО Ромашка", step.CompanyName);
            Assert.Equal(2016, step.Year);
            Assert.Equal(2015, step.Adapter.Год);
            Assert.Equal(РискПроверки.НетРиска, step.Adapter.ПоПериодичностиПроверок.РискПроверки);
            Assert.Equal(РискПроверки.ЕстьРиск, step.Adapter.ПоНаличиюЗадолжностиСтраховыхВзносов.РискПроверки);
            Assert.Equal(РискПроверки.Неизвестно, step.Adapter.ПоНесоответствиюВОтчетахНачисленийПРФиФСС.РискПроверки);
        }

        [Fact]
        public void TheUsnWizard_ShowsTheServiceVerdictOnItsFigures_AndCarriesItToTheResultStep()
        {
            // The service stands in; its own verdict from the shipped workbooks is tested from the
            // module's registrations (FinancialAnalysisModuleStartTests).
            var figures = Mock.Of<ИПоказателиПереходаНаУСН>();
            // The 9-month income fact of 45000000 is below the allowed 59805000 and marked as
            // matching. The report view must show these values as the service gave them.
            var verdict = Mock.Of<ИВозможностьПереходаНаУСН>(v => v.Компания == _company && v.Год == 2015 && v.ВозможностьПерехода == true
                && v.ПоДоходу9Мес == Mock.Of<ИЧислоПоказатель>(n => n.Факт == 45000000 && n.ДопустимоеЗначение == 59805000 && n.Соответствие == true));
            var service = Mock.Of<IUsnTransitionService>(s => s.ВозможностьПереходаПоПоказателю(figures) == verdict);
            var report = new TransitionToUSNReportViewModel(new EventAggregator(), null, service);

            // Any call to the error callback fails the test at once.
            report.ContextInit(new TransitionToUSNReportContext(figures), e => Assert.True(false, e.Message));

            WaitUntil(() => report.Adapter != null && !report.IsBusy);
            Assert.False(report.IsIndividual);
            Assert.Equal(45000000, report.Adapter.ПоДоходу9Мес.Факт);
            Assert.True(report.Adapter.ПоДоходу9Мес.Соответствие);
            Assert.Null(report.Adapter.ПоФилиаламПредствительствам);

            // Next: the wizard takes the report's item on to the result step.
            var result = new TransitionToUSNResultViewModel(new EventAggregator(), null, new UsnRequestConverter(), null);
            // The result step gets the same company and the report adapter's Item, and its Result
            // follows the verdict's ВозможностьПерехода, which is true.
            result.ContextInit(new TransitionToUSNResultContext(_company, report.Adapter.Item), null);
            Assert.True(result.Result);
            Assert.Equal("ООО Ромашка", result.CompanyName);
        }

        [Fact]
        public void AFailingUsnCheck_GoesToTheWizardsErrorCallback_AndEndsTheBusyState()
        {
            // The service throws for any figures. The exception must reach the wizard's callback
            // with its message unchanged, the busy flag must clear, and no adapter may be built.
            var service = new Mock<IUsnTransitionService>();
            service.Setup(s => s.ВозможностьПереходаПоПоказателю(It.IsAny<ИПоказателиПереходаНаУСН>())).Throws(new Exception("Не найден параметр Доход9Мес для Организации"));
            var report = new TransitionToUSNReportViewModel(new EventAggregator(), null, service.Object);
            Exception error = null;

            report.ContextInit(new TransitionToUSNReportContext(Mock.Of<ИПоказателиПереходаНаУСН>()), e => error = e);

            WaitUntil(() => error != null && !report.IsBusy);
            Assert.Equal("Не найден параметр Доход9Мес для Организации", error.Message);
            Assert.Null(report.Adapter);
        }
    }
}
