using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsgs.DAL.ImplementationDemo
{
    /// <summary>
    /// Data access of the demo mode: the same repositories as the normal mode, over the data store
    /// the demo settings name.
    /// </summary>
    public class FsgsDalFacade : Implementation.FsgsDalFacade
    {
        public FsgsDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState) : base(settingsSvc, appState)
        {
        }
    }
}
