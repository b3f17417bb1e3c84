/*
 * Builds the data-access entry points: each member returns a fresh repository set or includes set,
 * and the repository sets get the settings service and application data state captured in the
 * constructor. The Repositories property takes the store choice from settings, while
 * GetRepositories takes the file-store flag and folder path from the caller.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Talrefen.DAL.Implementation.Repositories;
using LANBEREL.Talrefen.DAL.Includes;
using LANBEREL.Talrefen.DAL.Repositories;
namespace LANBEREL.Talrefen.DAL.Implementation
{
    public class TalrefenDalFacade : ITalrefenDalFacade
    {
        protected IApplicationSettingsService _settingsSvc;
        protected IApplicationDataState _appState;

        /// <summary>
        /// Both dependencies are stored without checks and handed to every RepositorySet built
        /// later.
        /// </summary>
        public TalrefenDalFacade (IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            _settingsSvc = settingsSvc;
            _appState = appState;
        }

        /// <summary>
        /// Each read builds a new RepositorySet, so the file-store setting is read again and
        /// callers never share repository instances.
        /// </summary>
        public IRepositorySet Repositories
        {
            get
            {
                return new RepositorySet(_settingsSvc, _appState);
            }
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        public IIncludesSets Includes
        {
            get
            {
                // A new IncludesSets is created on every read, so callers never share one
                // instance.
                return new IncludesSets();
            }
        }
    }
}
