/*
 * Navigates the send-clarification region to the send-clarification view when the requested module
 * is FSGS; any other module value is ignored.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsgs.Module.EventHandlers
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
			if (parameter == ModuleType.Fsgs)
			{
				_regionManager.RequestNavigate("inf:SendClarificationRegion", ViewNames.SendClarificationView);
			}
		}
	}
}
