/*
 * Demo-mode data-access facade: a CalviNiaDalFacade subclass that adds no members, so it behaves
 * exactly as its base.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.CalviNia.DAL.Implementation;

namespace LANBEREL.CalviNia.DAL.ImplementationDemo
{
    /// <summary>
    /// Фасад доступа к данным РПН в демо-режиме.
    /// </summary>
    public class CalviNiaDemoDalFacade : CalviNiaDalFacade
    {
        /// <summary>
        /// Both services pass straight to the base constructor.
        /// </summary>
        public CalviNiaDemoDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
            : base(settingsSvc, appState)
        {
        }
    }
}
