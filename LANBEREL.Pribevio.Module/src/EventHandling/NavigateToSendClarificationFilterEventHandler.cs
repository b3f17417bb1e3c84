using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события NavigateToSendClarificationFilterEvent
    /// </summary>
    public class NavigateToSendClarificationFilterEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;

        public NavigateToSendClarificationFilterEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(ModuleType parameter)
        {
            // Other modules share this event type, so navigation happens only for the Pribevio module
            // type.
            if (parameter == ModuleType.Pribevio)
            {
                // The region name must match the one registered by the shell for this navigation
                // to find a target.
                _regionManager.RequestNavigate("inf:SendClarificationRegion", ViewNames.SendClarificationView);
            }
        }
    }
}
