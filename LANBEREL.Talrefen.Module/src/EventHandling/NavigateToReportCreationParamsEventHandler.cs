/*
 * Navigates the report creation region to the TALREFEN report parameters view when the event names
 * the TALREFEN module; any other module type is ignored.
 */
namespace LANBEREL.Talrefen.Module.EventHandling
{
    using Microsoft.Practices.Prism.Regions;

    using LANBEREL.Repository.Enums;
    using LANBEREL.Talrefen.Module.Constants;
    using LANBEREL.Utility.Prism;

    internal sealed class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;

        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(ModuleType parameter)
        {
            if (parameter == ModuleType.Talrefen)
            {
                // The region name is a literal rather than a constant, so it must match the region
                // name declared elsewhere exactly.
                _regionManager.RequestNavigate("inf:ReportingCreationRegion", ViewNames.TalrefenReportCreationParamsView);
            }
        }
    }
}
