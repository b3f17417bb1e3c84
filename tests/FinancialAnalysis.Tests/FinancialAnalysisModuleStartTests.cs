using System;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using FinancialAnalysis.Module;
using FinancialAnalysis.Module.Enums;
using FinancialAnalysis.Module.Views;
using FinancialAnalysis.Module.Views.TaxAnalysis.Wizard;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace FinancialAnalysis.Tests
{
    public class FinancialAnalysisModuleStartTests
    {
        [Fact]
        public void FinancialAnalysisModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            // The chart configuration is named by a pack URI; in the program the WPF application makes
            // the scheme known.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            var settings = new Mock<IApplicationSettingsService>();
            settings.Setup(s => s.GetSetting<bool>("UI:AnalysisPage.IsShowPage")).Returns(true);
            var start = ModuleStart.MainShell()
                .Keep(settings.Object)
                .Initialize(typeof(FinancialAnalysisModule));

            Assert.Contains(typeof(IUsnTransitionService), start.Registered);
            // What the tree's node command and the tax wizard register before the wizard's views
            // are resolved: the chosen company's tree context and the wizard's step context.
            var company = Mock.Of<ICompany>();
            start.Container.RegisterInstance(new CompanyTreeViewContext(company, TreeNodes.TaxAnalysisNode));
            start.Container.RegisterInstance<IContextProvider>(new TaxAnalysisWizardContext(TaxAnalysisStep.MainStep,
                start.Container.Resolve<ITaxAnalysisBuilderConfigurate>().Configurate(company), null, null, null, null));
            start.AssertEachRegistrationResolves();
        }
    }
}
