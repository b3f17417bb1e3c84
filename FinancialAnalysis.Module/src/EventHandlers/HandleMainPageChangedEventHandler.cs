/*
 * Reacts to main-page changes: only when the new page is the analysis part does it fill two
 * regions, putting the welcome view into the content panel and the companies tree into the
 * companies region.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Utility.Extensions.Prism;
using FinancialAnalysis.Module.Views;

namespace FinancialAnalysis.Module.EventHandlers
{
    class HandleMainPageChangedEventHandler : IPracticesEventHandler<MainPageChangedEventArg>
    {
        private IRegionManager _regionManager;

        public HandleMainPageChangedEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(MainPageChangedEventArg arg)
        {
            // Any other page is ignored and nothing is navigated.
            if (arg.Page == HeaderPartsNames.AnalisysPart)
            {
                _regionManager.NavigateView<WelcomView>(Constants.FinancialAnalisysRegionsNames.ANALISYS_CONTENT_PANEL_REGION);
                _regionManager.NavigateView<CompaniesTreeView>(Constants.FinancialAnalisysRegionsNames.ANALISYS_COMPANIES_REGION);
            }
        }
    }
}
