/*
 * Builds repositories on demand: each property getter returns a new repository, so callers never
 * share one through this set. Most repositories receive a factory that turns a data-context
 * argument into a mapper. The companies factory also chooses between file and database storage for
 * certificate documents. Values passed to the constructor for the file-store flag and the storage
 * folder take precedence over application settings, which are fetched through the settings
 * delegate only when no such value is given.
 */
using System;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.Infrastructure.DAL.Implimentation.Mappers;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.Implimentation.Utility;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    /// <summary>
    /// Класс, содержащий методы создания репозиториев.
    /// </summary>
    internal class RepositorySet : IRepositorySet
    {
        private readonly IApplicationDataState _applicationDataState;
        /// <summary>
        /// Invoked each time a setting is needed rather than once, so settings are fetched afresh
        /// at each use.
        /// </summary>
        private readonly Func<IApplicationSettingsService> _getSettingsSvcFunc;
        /// <summary>
        /// The store and the folder of its files given explicitly (null: the current settings).
        /// </summary>
        private readonly bool? _useFileStore;
        private readonly string _storageFolderPath;

        #region Конструкторы

        /// <summary>
        /// Leaving useFileStore and storageFolderPath at null leaves both choices to the settings
        /// service.
        /// </summary>
        public RepositorySet(IApplicationDataState applicationDataState, Func<IApplicationSettingsService> getSettingsSvcFunc,
            bool? useFileStore = null, string storageFolderPath = null)
        {
            _applicationDataState = applicationDataState;
            _getSettingsSvcFunc = getSettingsSvcFunc;
            _useFileStore = useFileStore;
            _storageFolderPath = storageFolderPath;
        }

        #endregion

        #region IRepositorySet

        public ICompaniesRepository CompaniesRepository
        {
            get
            {
                return new CompaniesRepository(dataContextAccessor =>
                {
                    var bankReqMapper = new BankRequisitesMapper(dataContextAccessor);
                    // An explicit flag takes precedence over the "inf:UseFileStore" setting; for
                    // example, useFileStore false with the setting true still gives the database
                    // mapper. The cast gives both branches of the conditional a common type.
                    var companyCertsHistoryMapper = (_useFileStore ?? _getSettingsSvcFunc().GetSetting<bool>("inf:UseFileStore"))
                        ? (IRepositoryMapper<ICompanyCertificatesHistoryRecord, CompanyCertificatesHistory>) 
                            new FsCompanyCertificatesHistoryMapper(dataContextAccessor, FilePathBuilder())
                        : new DbCompanyCertificatesHistoryMapper(dataContextAccessor);
                    // Unlike the other mappers, the group mapper gets a context taken from the
                    // accessor at this point instead of the accessor itself.
                    var groupsMapper = new CompanyGroupMapper(dataContextAccessor());
                    return new CompanyMapper(bankReqMapper, companyCertsHistoryMapper, dataContextAccessor, groupsMapper);
                }, _applicationDataState);
            }
        }

        private FilePathBuilder FilePathBuilder()
        {
            // An explicit folder path is used as given; otherwise the builder gets the settings
            // service.
            return _storageFolderPath != null ? new FilePathBuilder(_storageFolderPath) : new FilePathBuilder(_getSettingsSvcFunc());
        }

        public ISettingsRepository SettingsRepository
        {
            get 
            {
                return new SettingsRepository(d => new SettingsMapper(d));
            }
        }

        public ITaxParamsRepository TaxparamsRepository
        {
            get 
            {
                return new TaxParamsRepository(d => new TaxParamsMapper(d));
            }
        }

        public ISessionRepository SessionRepository
        {
            get 
            {
                return new SessionRepository(d => new SessionMapper(d));
            }
        }

        public IPendingActionRepository PendingActionRepository
        {
            get 
            {
                return new PendingActionRepository(d => new PendingActionMapper(d));
            }
        }

        public IReportingInformationRepository ReportingInfoRepository
        {
            get
            {
                // The restriction flag is checked when the property is read, but the list of
                // available companies is read inside the factory, each time a mapper is created.
                if (_applicationDataState.UseCurrentUserRestrictions)
                    return new ReportingInformationRepository(
                        d => new ReportingInformationMapper(d, _applicationDataState.CompaniesAvailableForCurrentUser));

                // Without restrictions, the mapper receives null in place of a company list.
                return new ReportingInformationRepository(d => new ReportingInformationMapper(d, null));
            }
        }

        /// <summary>
        /// These repositories are built with no mapper factory and no state from this set.
        /// </summary>
        public IBackupLockRepository BackupLockRepository
        {
            get { return new BackupLockRepository(); }
        }

        public IUpdateLockRepository UpdateLockRepository
        {
            get { return new UpdateLockRepository(); }
        }

        public IReceivedInnRepository ReceivedInnRepository
        {
            get { return new ReceivedInnRepository(); }
        }

        public IReportingDisabledColumnsRepository ReportingDisabledColumnsRepository
        {
            get { return new ReportingDisabledColumnsRepository(); }
        }

        public ICompanyGroupsRepository CompanyGroupsRepository
        {
            get { return new CompanyGroupsRepository(); }
        }

        public IUserActionsRepository UserActionsRepository
        {
            get { return new UserActionsRepository(); }
        }

        public IUserRepository UserRepository
        {
            get
            {
                return new UserRepository(d => new UserMapper(d));
            }
        }

        #endregion
    }
}
