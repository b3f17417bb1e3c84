/*
 * Navigates the reporting creation region to the PFR report creation parameters view when the
 * event carries the PFR module type.
 */
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.Module.Constants;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Обработчик события NavigateToReportCreationParamsEvent
    /// </summary>
    public class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        /// <summary>
        /// Создает новый класс NavigateToReportCreationParamsEventHandler
        /// </summary>
        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter">Параметр события</param>
        public void Handle(ModuleType parameter)
        {
            // Any module type other than PFR leaves the region unchanged.
            if (parameter == ModuleType.Pfr)
            {
                // The region is addressed by its string name, which has to match the name the
                // region is registered under.
                _regionManager.RequestNavigate("inf:ReportingCreationRegion", ViewNames.PfrReportCreationParamsView);
            }
        }

        private IRegionManager _regionManager;
    }
}
