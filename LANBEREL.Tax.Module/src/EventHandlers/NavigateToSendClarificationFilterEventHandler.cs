/*
 * Responds to a module-type event by asking Prism's region manager to show the send-clarification
 * view in the send-clarification region, but only when the event names the tax module.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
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
            // Any other module type leaves navigation untouched.
            if(parameter == ModuleType.Tax)
            {
                _regionManager.RequestNavigate("inf:SendClarificationRegion",
                    ViewNames.SendClarificationView);
            }
        }
    }
}
