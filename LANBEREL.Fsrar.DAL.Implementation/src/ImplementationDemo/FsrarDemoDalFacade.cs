using LANBEREL.Fsrar.DAL.Implementation;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsrar.DAL.ImplementationDemo
{
    /// <summary>
    /// Фасад доступа к данным ФСРАР в демо-режиме.
    /// </summary>
    public class FsrarDemoDalFacade : FsrarDalFacade
    {
        public FsrarDemoDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
            : base(settingsSvc, appState)
        {
        }
    }
}
