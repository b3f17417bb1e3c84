/*
 * Starts the financial analysis module once through the test start helper, with a mocked settings
 * service, and checks both its container and the logic it registers. The first test adds the tree
 * and wizard contexts and then checks that every registration resolves. The other tests resolve
 * the USN transition service, the tax risk analyser and the credit standing and stability
 * calculators from the same container. They feed these hand-built figures, filings and a 2015
 * accounting report. All tests share the one lazily started container, so anything a test
 * registers in it stays there for the tests that run after it.
 */
using System;
using System.Linq;
using System.Text;
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation;
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation.FinanceStability1;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis;
using FinancialAnalysis.Module;
using FinancialAnalysis.Module.Enums;
using FinancialAnalysis.Module.Views;
using FinancialAnalysis.Module.Views.TaxAnalysis.Wizard;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace FinancialAnalysis.Tests
{
    /// <summary>
    /// There is no per-test state: each test takes the module from the static Started, and the
    /// Lazy's default thread-safe mode runs the start at most once even if tests reach it together.
    /// </summary>
    public class FinancialAnalysisModuleStartTests
    {
        /// <summary>
        /// The module started as the main program starts it, with the parameter, deflator and class
        /// workbooks it ships; once for all tests, as the program starts it once (a second start in
        /// the same process no longer runs its registrations under Mono).
        /// </summary>
        private static readonly Lazy<ModuleStart> Started = new Lazy<ModuleStart>(() =>
        {
            // The chart configuration is named by a pack URI; in the program the WPF application makes
            // the scheme known.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            // The loose mock answers every other GetSetting<bool> key with false; only the
            // analysis page key reads true.
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:AnalysisPage.IsShowPage")).Returns(true);
            // Keep is called before Initialize, so the mocked settings are handed to the start
            // ahead of the module's initialization.
            return ModuleStart.MainShell()
                .Keep(settings.Object)
                .Initialize(typeof(FinancialAnalysisModule));
        });

        [Fact]
        public void FinancialAnalysisModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = Started.Value;

            Assert.Contains(typeof(IUsnTransitionService), start.Registered);
            // What the tree's node command and the tax wizard register before the wizard's views
            // are resolved: the chosen company's tree context and the wizard's step context.
            var company = Mock.Of<ICompany>();
            // These instances stay in the shared container for every test that runs after this
            // one.
            start.Container.RegisterInstance(new CompanyTreeViewContext(company, TreeNodes.TaxAnalysisNode));
            start.Container.RegisterInstance<IContextProvider>(new TaxAnalysisWizardContext(TaxAnalysisStep.MainStep,
                start.Container.Resolve<ITaxAnalysisBuilderConfigurate>().Configurate(company), null, null, null, null));
            start.AssertEachRegistrationResolves();
        }

        /// <summary>
        /// SetupAllProperties makes the interface's settable properties keep what is assigned
        /// below, while Компания and Год are fixed getters. Only an organization gets income,
        /// residual value and the cleared exclusion flags. For an individual these stay at the
        /// mock's defaults, 0 and false.
        /// </summary>
        private static ИПоказателиПереходаНаУСН UsnFigures(TaxpayerTypeEnum taxpayer, int workers, double income = 0)
        {
            var figures = new Mock<ИПоказателиПереходаНаУСН>().SetupAllProperties();
            figures.SetupGet(f => f.Компания).Returns(Mock.Of<ICompany>(c => c.TaxpayerType == taxpayer));
            figures.SetupGet(f => f.Год).Returns(2015);
            var table = figures.Object;
            table.СредЧислРаботников = workers;
            if (taxpayer == TaxpayerTypeEnum.Organization)
            {
                table.Доход9Мес = income;
                table.ОстаточнаяСтоимость = 90000000;
                table.ФилиалыПредствительства = table.БанковскаяДеятельность = table.ПенсионныйФонд = table.УчастникРынкаЦенныхБумаг = false;
                table.ПроведениеАзартныхИгр = table.УчастникРазделаПродукции = table.ДоляУчастияДругихОрганизаций25 = false;
                table.КазенноеБюджетноеУчреждение = table.ИностраннаяОрганизация = false;
            }
            return table;
        }

        [Fact]
        public void TheUsnTransition_IsOpenUpToTheDeflatedIncomeLimit_AndClosedAboveItOrOverTheWorkerLimit()
        {
            var usn = Started.Value.Container.Resolve<IUsnTransitionService>();

            // Nine months of 2015: 45 million roubles times that year's deflator 1.147.
            var open = usn.ВозможностьПереходаПоПоказателю(UsnFigures(TaxpayerTypeEnum.Organization, 100, 51000000));
            // Traced: the limit is 45,000,000 × 1.147 = 51,615,000, so income of 51,000,000 is
            // under it and the transition is open; the 52,000,000 case below exceeds it and is
            // closed.
            Assert.True(open.ВозможностьПерехода);
            // Precision 0 compares the limit rounded to whole roubles, so floating error in the
            // multiplication does not fail the check.
            Assert.Equal(51615000, open.ПоДоходу9Мес.ДопустимоеЗначение, 0);
            Assert.Equal(90000000, open.ПоОстаточнойСтоимости.Факт);
            Assert.False(usn.ВозможностьПереходаПоПоказателю(UsnFigures(TaxpayerTypeEnum.Organization, 100, 52000000)).ВозможностьПерехода);

            // An entrepreneur meets only the conditions marked for ИП, here the limit of 100 workers.
            var entrepreneur = usn.ВозможностьПереходаПоПоказателю(UsnFigures(TaxpayerTypeEnum.IndividualWithWorkers, 101));
            // 101 workers is one over the limit, so that one failed condition closes the whole
            // transition while the other conditions still report as met.
            Assert.False(entrepreneur.ВозможностьПерехода);
            Assert.False(entrepreneur.ПоСреднейЧислиностиРаботников.Соответствие);
            Assert.True(entrepreneur.ПоПрименениюЕСХН.Соответствие);
            Assert.Null(entrepreneur.ПоДоходу9Мес);
        }

        /// <summary>
        /// Makes a stored filing whose content stream holds the XML in UTF-8, with the form code,
        /// the version and a tax year of 2015. The stream is rewound after writing; otherwise a
        /// reader would start at its end and find nothing.
        /// </summary>
        private static IDocument Filing(string knd, decimal version, string xml)
        {
            var document = new DocumentEntity(false, null) { Knd = knd, Version = version, Tax = Mock.Of<ITax>(t => t.Year == 2015) };
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            document.Content.Position = 0;
            return document;
        }

        [Fact]
        public void TheTaxRiskAnalysis_MeasuresTheFilingsAgainstThePublicCriteria()
        {
            var analyser = Started.Value.Container.Resolve<IZendatraRiskAnalyser>();
            // VAT deductions of 95 per cent of the tax pass the 89 per cent criterion; 99 workers stay
            // below the simplified regimes' limit of 100.
            var vat = Filing("1151001", 5.04m, "<Файл><Документ><НДС><СумУпл164><СумНалОб НалВосстОбщ=\"1000\"/>"
                + "<СумНалВыч НалВычОбщ=\"950\"/></СумУпл164></НДС></Документ></Файл>");
            // The headcount filing carries 99 in КолРаб, and its form version appears both on the
            // entity and in the XML.
            var workers = Filing("1110018", 4.01m, "<Файл ВерсФорм=\"4.01\"><Документ КНД=\"1110018\"><СодПерСвед КолРаб=\"99\"/></Документ></Файл>");

            var result = analyser.Analyse(Mock.Of<ICompany>(c => c.TaxpayerType == TaxpayerTypeEnum.Organization), 2015, new[] { vat, workers });

            // 950 of 1000 is 95 per cent, at or above 89, so the VAT criterion reports a risk, and
            // its single description line names that threshold.
            Assert.Equal(РискПроверки.ЕстьРиск, result.ПоДолеВычетовНДС.РискПроверки);
            Assert.Contains(">= 89", result.ПоДолеВычетовНДС.Описание.Single());
            Assert.Equal(РискПроверки.НетРиска, result.ПоПравуНаСпецрежимы.РискПроверки);
        }

        /// <summary>
        /// A balance line with only the reporting-year amount; both earlier columns are zero.
        /// </summary>
        private static ОПП_ВПТип Line(int current)
        {
            return new ОПП_ВПТип { СумОтч = current.ToString(), СумПрдщ = "0", СумПрдшв = "0" };
        }

        private static ОтчПредНДопТип Income(int current)
        {
            return new ОтчПредНДопТип { СумОтч = current.ToString(), СумПред = "0" };
        }

        [Fact]
        public void ACompanysBalanceAndIncome_GiveItsCreditStandingAndFinancialStabilityClasses()
        {
            // The totals agree: assets 400 + 880 = 1280, where 880 = 500 + 300 + 20 + 60, and
            // non-current 50 + 350 = 400. Liabilities are 780 + 100 + 400 = 1280, where short-term
            // debts are 200 + 150 + 50 = 400.
            var report = new NO_BUHOTCH_1_105_00_05_05_01();
            report.Документ.ОтчетГод = "2015";
            report.Документ.СвНП = new ФайлДокументСвНП { ОКВЭД = "25.11" };
            report.Документ.Баланс = new ФайлДокументБаланс
            {
                Актив = new ФайлДокументБалансАктив
                {
                    СумОтч = "1280", СумПрдщ = "0", СумПрдшв = "0",
                    ВнеОбА = new ФайлДокументБалансАктивВнеОбА { СумОтч = "400", СумПрдщ = "0", СумПрдшв = "0", НематАкт = Line(50), ОснСр = Line(350) },
                    ОбА = new ФайлДокументБалансАктивОбА { СумОтч = "880", СумПрдщ = "0", СумПрдшв = "0", Запасы = Line(500), НДСПриобрЦен = Line(0),
                        ДебЗад = Line(300), ФинВлож = Line(20), ДенежнСр = Line(60), ПрочОбА = Line(0) }
                },
                Пассив = new ФайлДокументБалансПассив
                {
                    СумОтч = "1280", СумПрдщ = "0", СумПрдшв = "0",
                    Item = new ФайлДокументБалансПассивКапРез { СумОтч = "780", СумПрдщ = "0", СумПрдшв = "0" },
                    ДолгосрОбяз = new ФайлДокументБалансПассивДолгосрОбяз { СумОтч = "100", СумПрдщ = "0", СумПрдшв = "0" },
                    КраткосрОбяз = new ФайлДокументБалансПассивКраткосрОбяз { СумОтч = "400", СумПрдщ = "0", СумПрдшв = "0",
                        ЗаемСредств = Line(200), КредитЗадолж = Line(150), ДоходБудущ = Line(50) }
                }
            };
            report.Документ.ПрибУб = new ФайлДокументПрибУб { Выруч = Income(2000), ПрибПрод = Income(400),
                ПрибУбДоНал = new ОтчПредОДопТип { СумОтч = "400", СумПред = "0" }, ЧистПрибУб = new ОтчПредОТип { СумОтч = "320", СумПред = "0" } };

            // The bank's ratios: cash 60 of short-term debts 200 is class I, own capital 780 against
            // the liabilities 300 class I; the weighted score S is class I.
            var credit = Started.Value.Container.Resolve<РасчетТаблицПоказателейСКС>().Расчитать(new[] { report }).Single();
            Assert.Equal(КлассСКС.I, credit.К1.КлассПоМетодуСбербанк);
            Assert.Equal(КлассСКС.I, credit.К4.КлассПоМетодуСбербанк);
            Assert.Equal(КлассСКС.I, credit.S.КлассПоМетодуСбербанк);

            // Scores 8 + 0 + 16.5 + 17 + 12 + 6 of the six ratios' ratings put the company in class III.
            var stability = Started.Value.Container.Resolve<РасчетТаблицПоказателейФС>().Расчитать(new[] { report }).Single();
            // The six scores sum to 59.5, checked to six decimal places. К2 alone falls to class
            // VI while К3 is class I, and the total lands in class III.
            Assert.Equal(59.5, stability.Баллы, 6);
            Assert.Equal(КлассФС.VI, stability.К2.КлассФинансовойСтабильности);
            Assert.Equal(КлассФС.I, stability.К3.КлассФинансовойСтабильности);
            Assert.Equal(КлассФС.III, stability.КлассФинансовойСтабильности);
        }
    }
}
