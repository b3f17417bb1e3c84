/*
 * Adds nothing to EdoDalFacade: the constructor passes the MIME strategy, settings service and
 * application state straight to the base, so demo data access works exactly like the base facade.
 */
using LANBEREL.Edo.DAL.Implementation;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL.ImplementationDemo
{
    /// <summary>
    /// Фасад доступа к данным ЭДО в демо-режиме.
    /// </summary>
    public class EdoDalFacadeDemo : EdoDalFacade
    {
        public EdoDalFacadeDemo(IMessageMimeStrategy mimeStrategy, IApplicationSettingsService settingsSvc, IApplicationDataState appState)
            : base(mimeStrategy, settingsSvc, appState)
        {
        }
    }
}
