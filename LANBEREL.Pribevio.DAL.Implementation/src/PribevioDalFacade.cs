/*
 * Hands callers repository sets and include sets, all built from the settings service and
 * application data state given to the constructor.
 */
using LANBEREL.Pribevio.DAL.Repositories;
using TORDALOR.Utility.Misc;
using LANBEREL.Pribevio.DAL.Implementation.Repositories;
using LANBEREL.Pribevio.DAL.Includes;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Implementation
{
    public class PribevioDalFacade: IPribevioDalFacade
    {
        private IApplicationSettingsService _settingsSvc;
        protected IApplicationDataState _appState;

        public PribevioDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            _settingsSvc = settingsSvc;
            _appState = appState;
        }        

        public IRepositorySet Repositories
        {
            // Every read of this property builds a new RepositorySet, so two reads give two
            // different instances.
            get { return new RepositorySet(_settingsSvc, _appState); }
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            // Same as Repositories, but also passes the file-store flag and storage folder path
            // through to the set.
            return new RepositorySet(_settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        public IIncludesSets Includes
        {
            get { return new IncludesSets(); }
        }
    }
}
