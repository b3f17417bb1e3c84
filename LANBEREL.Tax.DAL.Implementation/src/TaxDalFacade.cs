/*
 * Gives callers repository and include sets built from four injected services: resources,
 * settings, application state and logger. No set is cached. Every property read or method call
 * builds a new one.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Implementation.Repositories;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Tax.DAL.Implementation
{
    public class TaxDalFacade: ITaxDalFacade
    {
        protected IVariableResources    _variableResources;
        protected IApplicationSettingsService _settingsService;
        protected IApplicationDataState _appState;
        private ILoggerFacade           _logger;
        
        public TaxDalFacade(IVariableResources variableResources, IApplicationSettingsService settingsService, IApplicationDataState appState, ILoggerFacade logger)
        {
            _variableResources = variableResources;
            _settingsService = settingsService;
            _appState = appState;
            _logger = logger;
        }

        public IRepositorySet Repositories
        {
            // A new RepositorySet is built on every access, so two reads never return the same
            // instance.
            get { return new RepositorySet(_variableResources, _settingsService, _appState, _logger); }
        }

        public IRepositorySet GetRepositories(bool useFileStore)
        {
            // Same as Repositories, with the file-store choice passed through.
            return new RepositorySet(_variableResources, _settingsService, _appState, _logger, useFileStore);
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            // This overload also passes the storage folder to use.
            return new RepositorySet(_variableResources, _settingsService, _appState, _logger, useFileStore, storageFolderPath);
        }

        public IIncludesSets Includes
        {
            // Returns a new IncludesSets on every read.
            get { return new IncludesSets(); }
        }
    }
}
