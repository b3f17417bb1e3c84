using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Talrefen.DAL.Implementation
{
    /// <summary>
    /// Фасад доступа к данным РПН в демо-режиме.
    /// </summary>
    public class TalrefenDemoDalFacade : TalrefenDalFacade
    {
        public TalrefenDemoDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
            : base(settingsSvc, appState)
        {
        }
    }
}
