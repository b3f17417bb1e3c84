/*
 * Hands out the FSRAR data-access pieces. Each read of Repositories, and each call of
 * GetRepositories, builds a fresh RepositorySet from the settings service and application state
 * held since construction. Each read of Includes builds a new IncludesSets. Nothing is cached, so
 * a caller that wants one shared set must keep the instance it gets back.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsrar.DAL.Implementation.Repositories;
using LANBEREL.Fsrar.DAL.Includes;
using LANBEREL.Fsrar.DAL.Repositories;

namespace LANBEREL.Fsrar.DAL.Implementation
{
    public class FsrarDalFacade : IFsrarDalFacade
    {
        protected IApplicationSettingsService _settingsSvc;

        protected IApplicationDataState _appState;

        public FsrarDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            this._settingsSvc = settingsSvc;
            _appState = appState;
        }
        public IRepositorySet Repositories
        {
            get
            {
                return new RepositorySet(_settingsSvc, _appState);
            }
        }

        /// <summary>
        /// Passes the caller's file-store choice and folder through, whereas the Repositories
        /// property leaves the choice to the stored setting.
        /// </summary>
        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        public IIncludesSets Includes
        {
            get
            {
                return new IncludesSets();
            }
        }

        
    }
}
