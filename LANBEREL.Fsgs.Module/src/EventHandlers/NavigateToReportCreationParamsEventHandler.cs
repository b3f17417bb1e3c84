/*
 * Shows the FSGS report-creation parameters view in the reporting-creation region when report
 * creation is requested for the FSGS module.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;

        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(ModuleType parameter)
        {
            // Other module values are ignored and no navigation happens.
            if (parameter == ModuleType.Fsgs)
            {
                _regionManager.RequestNavigate("inf:ReportingCreationRegion", ViewNames.FsgsReportCreationParamView);
            }
        }
    }
}
