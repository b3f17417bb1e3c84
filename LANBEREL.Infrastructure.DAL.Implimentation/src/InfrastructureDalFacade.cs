/*
 * Hands out repository, specification and include sets, building a fresh set on every property
 * read or call and caching none. Repository and specification sets share the one application data
 * state given to the constructor. Repository sets also receive the settings-service factory
 * delegate, and GetRepositories additionally passes a file-store flag and folder path through.
 */
using System;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Specifications;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Implimentation
{
    public class InfrastructureDalFacade: IInfrastructureDalFacade
    {
        private readonly IApplicationDataState _applicationDataState;
        /// <summary>
        /// Held as a factory rather than a service instance, and passed unchanged to every
        /// repository set.
        /// </summary>
        private readonly Func<IApplicationSettingsService> _getSettingsSvcFunc;

        public InfrastructureDalFacade(IApplicationDataState applicationDataState, Func<IApplicationSettingsService> getSettingsSvcFunc)
        {
            _applicationDataState = applicationDataState;
            _getSettingsSvcFunc = getSettingsSvcFunc;
        }

        public IRepositorySet Repositories
        {
            // Each access builds a new set, and the settings service is resolved through the
            // delegate only when needed.
            get { return new Repositories.RepositorySet(_applicationDataState, _getSettingsSvcFunc); }
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new Repositories.RepositorySet(_applicationDataState, _getSettingsSvcFunc, useFileStore, storageFolderPath);
        }

        public ISpecificationsSets Specifications
        {
            // Specification sets get only the data state, not the settings factory.
            get { return new Specifications.SpecificationsSets(_applicationDataState); }
        }

        /// <summary>
        /// Each access returns a new, stateless instance.
        /// </summary>
        public Includes.IIncludesSets Includes
        {
            get { return new Includes.IncludesSets(); }
        }
    }
}
