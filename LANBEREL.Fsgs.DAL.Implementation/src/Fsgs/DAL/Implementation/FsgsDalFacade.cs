/*
 * Hands out the Fsgs repository and include sets. Every read of Repositories and every
 * GetRepositories call builds a new RepositorySet from the settings service and data state given
 * to the constructor. The overloads pass on a choice of file store and a storage folder path.
 * Includes also returns a new IncludesSets on each read.
 */
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Implementation.Repositories;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Fsgs.DAL.Implementation
{
    public class FsgsDalFacade : IFsgsDalFacade
    {
        private readonly IApplicationSettingsService _settingsSvc;
        protected readonly IApplicationDataState _appState;

        public FsgsDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            _settingsSvc = settingsSvc;
            _appState = appState;
        }

        #region Implementation of IFsgsDalFacade

        public LANBEREL.Fsgs.DAL.Repositories.IRepositorySet Repositories
        {
            // A new set is built on every read, so two reads never return the same instance.
            get { return new RepositorySet(_settingsSvc, _appState); }
        }

        public LANBEREL.Fsgs.DAL.Repositories.IRepositorySet GetRepositories(bool useFileStore)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore);
        }

        public LANBEREL.Fsgs.DAL.Repositories.IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        public LANBEREL.Fsgs.DAL.Includes.IIncludesSets Includes
        {
            get { return new LANBEREL.Fsgs.DAL.Includes.IncludesSets(); }
        }
        #endregion
    }
}
