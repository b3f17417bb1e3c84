/*
 * Handles a module-type event by navigating the region named "inf:SendClarificationRegion" to the
 * send-clarification view, but only when the event's module is Pfr; any other module type is
 * ignored.
 */
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    public class NavigateToSendClarificationFilterEventHandler : IPracticesEventHandler<ModuleType>
    {
        private IRegionManager _regionManager;
        public NavigateToSendClarificationFilterEventHandler(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }
        public void Handle(ModuleType parameter)
        {
            if (parameter == ModuleType.Pfr)
            {
                _regionManager.RequestNavigate("inf:SendClarificationRegion", ViewNames.SendClarificationView);
            }
        }
    }
}
