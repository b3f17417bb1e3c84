using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события NavigateToReportCreationParamsEvent
    /// </summary>
    public class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;

        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(ModuleType parameter)
        {
            // Every module's handler receives this event, so only the Pribevio value navigates here;
            // any other module type is left to its own handler.
            if (parameter == ModuleType.Pribevio)
            {
                // The region name must match the region registered by the shell; a mismatch leaves
                // the navigation request with no target region.
                _regionManager.RequestNavigate(
                    "inf:ReportingCreationRegion", 
                    ViewNames.PribevioReportCreationParamsView
                    );
            }
        }
    }
}
