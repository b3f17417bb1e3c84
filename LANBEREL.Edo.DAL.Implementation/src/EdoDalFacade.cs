/*
 * Hands out Edo data-access objects (repository sets, specification sets and include sets), each
 * built from the three services captured at construction. Nothing is cached, so every property
 * read or call returns a new instance.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Implementation.Repositories;
using LANBEREL.Edo.DAL.Includes;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Edo.DAL.Implementation
{
    public class EdoDalFacade: IEdoDalFacade
    {
        private IMessageMimeStrategy _mimeStrategy;
        private IApplicationSettingsService _settingsSvc;
        protected IApplicationDataState _appState;

        public EdoDalFacade(IMessageMimeStrategy mimeStrategy, IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            _mimeStrategy = mimeStrategy;
            _settingsSvc = settingsSvc;
            _appState = appState;
        }
        
        /// <summary>
        /// Default repository set; GetRepositories passes the file-store flag and the storage
        /// folder path instead.
        /// </summary>
        public IRepositorySet Repositories
        {
            get { return new RepositorySet(_mimeStrategy, _settingsSvc, _appState); }
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new RepositorySet(_mimeStrategy, _settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        /// <summary>
        /// Specification sets receive only the application data state, not the MIME strategy or the
        /// settings service.
        /// </summary>
        public ISpecificationsSets Specifications
        {
            get { return new SpecificationsSets(_appState); }
        }

        public IIncludesSets Includes
        {
            get { return new IncludesSets(); }
        }
    }
}
