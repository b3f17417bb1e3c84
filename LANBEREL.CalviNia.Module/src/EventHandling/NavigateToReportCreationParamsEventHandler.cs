/*
 * Opens this module's report creation parameters view in "inf:ReportingCreationRegion" when the
 * module-type event names CalviNia. Events for any other module type do nothing here.
 */
using LANBEREL.CalviNia.Module.Constants;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.CalviNia.Module.Views;

namespace LANBEREL.CalviNia.Module.EventHandling
{
    internal sealed class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;

        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(ModuleType parameter)
        {
            if (parameter == ModuleType.CalviNia)
                _regionManager.RequestNavigate("inf:ReportingCreationRegion", ViewNames.CalviNiaReportCreationParamsView);
        }
    }
}
