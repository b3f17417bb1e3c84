using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL.Implementation.Repositories;
using LANBEREL.Pfr.DAL.Includes;
using LANBEREL.Pfr.DAL.Repositories;

namespace LANBEREL.Pfr.DAL.Implementation
{
    /// <summary>
    /// Фасад для операций с базой данных.
    /// </summary>
    public class PfrDalFacade : IPfrDalFacade
    {
        private IApplicationSettingsService _settingsSvc;
        protected IApplicationDataState _appState;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="PfrDalFacade"/>.
        /// </summary>
        /// <param name="settingsSvc">Служба настроек.</param>
        /// <param name="appState">Состояние приложения.</param>
        public PfrDalFacade(IApplicationSettingsService settingsSvc, IApplicationDataState appState)
        {
            _settingsSvc = settingsSvc;
            _appState = appState;
        }

        #region IPfrDalFacade Members

        /// <summary>
        /// Возвращает набор репозиториев.
        /// </summary>
        /// <value>The repositories.</value>
        public IRepositorySet Repositories
        {
            // Every read builds a new RepositorySet from the stored settings and state. Keep the
            // returned object if the same set is needed more than once.
            get { return new RepositorySet(_settingsSvc, _appState); }
        }

        public IRepositorySet GetRepositories(bool useFileStore)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore);
        }

        public IRepositorySet GetRepositories(bool useFileStore, string storageFolderPath)
        {
            return new RepositorySet(_settingsSvc, _appState, useFileStore, storageFolderPath);
        }

        /// <summary>
        /// Возвращает набор объектов для выполнения предварительных инклюдов.
        /// </summary>
        /// <value>The includes.</value>
        public IIncludesSets Includes
        {
            // Also a new object on every read.
            get { return new IncludesSets(); }
        }

        #endregion
    }
}
