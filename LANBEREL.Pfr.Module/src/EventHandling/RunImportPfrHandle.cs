/*
 * Opens the Pfr exchange import view in the region named by the event argument, so the caller
 * chooses where the import screen appears. No other state is changed.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandling
{
    public class RunImportPfrHandle : IPracticesEventHandler<RunImportPfrEvent>
    {
        protected IRegionManager _regionManager;

        public RunImportPfrHandle( IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Handle(RunImportPfrEvent arg )
        {
            _regionManager.RequestNavigate( arg.RegionName, ViewNames.PfrExchangeImportView );
        }
    }
}
