/*
 * Answers a navigation request for the report-creation parameters screen. When the requested
 * module is Tax, the region manager is asked to show the tax report parameters view in the
 * report-creation region; requests for any other module are ignored, so other modules can handle
 * them.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события запроса окна ввода параметров отчета
    /// </summary>
    public class NavigateToReportCreationParamsEventHandler : IPracticesEventHandler<ModuleType>
    {
        /// <summary>
        /// Менеджер регионов
        /// </summary>
        private IRegionManager _regionManager;

        /// <summary>
        /// Конструктор
        /// </summary>
        public NavigateToReportCreationParamsEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(ModuleType parameter)
        {
            // The check on the module value is what keeps other modules' requests out of this
            // region.
            if (parameter == ModuleType.Tax)
            {
                _regionManager.RequestNavigate("inf:ReportingCreationRegion", ViewNames.TaxReportCreationParamsView);
            }
        }
    }
}
