/*
 * Entry point for the services data layer: it keeps the settings service and the INN, OGRN and
 * OKPO factories and hands them to a new RepositorySet on every access to Repositories, while
 * Includes likewise returns a new IncludesSet each time.
 */
using LANBEREL.Services.DAL.Services;
using LANBEREL.Services.DAL.Includes;
using LANBEREL.Services.DAL.Implementation.Repositories;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.DAL.Implementation
{
    public class DalFacade : IServicesDalFacade
    {
        protected IInnFactory _innFactory;
        protected IOgrnFactory _ogrnFactory;
        protected IOkpoFactory _okpoFactory;
        protected IApplicationSettingsService _settings;

        public DalFacade(IApplicationSettingsService settings, IInnFactory innFactory, IOgrnFactory ogrnFactory, IOkpoFactory okpoFactory)
        {
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _okpoFactory = okpoFactory;
            _settings = settings;
        }

        /// <summary>
        /// Because a fresh RepositorySet is built on each access without a useFileStore argument,
        /// the inf:UseFileStore setting is read again every time.
        /// </summary>
        public IServicesRepositorySet Repositories
        {
            get { return new RepositorySet(_settings, _innFactory, _ogrnFactory, _okpoFactory); }
        }

        public IIncludesSet Includes
        {
            get { return new IncludesSet(); }
        }
    }
}
