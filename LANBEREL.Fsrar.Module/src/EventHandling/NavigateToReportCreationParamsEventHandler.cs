/*
 * Opens the report-creation parameters view in the shared creation region, but only when the
 * requested module is this one.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsrar.Module.EventHandling
{
	sealed class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
	{
		private IRegionManager _regionManager;
		public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
		{
			_regionManager = regionManager;
		}

        public void Handle(ModuleType parameter)
        {
            // Every other module type is ignored, so several modules can subscribe to the same
            // request.
            if (parameter == ModuleType.Fsrar)
                _regionManager.RequestNavigate("inf:ReportingCreationRegion",
                    "LANBEREL.Fsrar.Module.Views.FsrarReportCreationParamsView");
        }
	}
}
