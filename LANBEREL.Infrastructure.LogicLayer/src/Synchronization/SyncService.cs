/*
 * Links a company with the sync server and drives the per-module sync services. Each server call
 * goes through a fresh client authenticated with the company's certificate, and the returned
 * status is checked. On success the company is stamped as synced and saved in its own unit-of-work
 * scope. Module services are registered as factories keyed by module; every operation builds a new
 * instance of each one and runs them in dictionary order after the company-level step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
    /// <summary>
    /// Synchronizes the company card with the sync server and hands the module data on to the
    /// module sync services registered through AddModuleSyncService.
    /// </summary>
    public class SyncService : BaseSyncService, ISyncService
    {
        private readonly ISynchronizationClientFactory _syncClientFactory;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Holds factories rather than instances, so each operation gets fresh module services;
        /// registering a module again replaces its earlier factory.
        /// </summary>
        private readonly Dictionary<ModuleType, Func<IModuleSyncService>> _moduleSyncServices = new Dictionary<ModuleType, Func<IModuleSyncService>>();

        public SyncService(ISynchronizationClientFactory syncClientFactory, IApplicationSettingsService settings,
            IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, ILoggerFacade logger)
            : base(settings)
        {
            _syncClientFactory = syncClientFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
        }

        public void AddModuleSyncService(ModuleType module, Func<IModuleSyncService> service)
        {
            _moduleSyncServices[module] = service;
        }

        public ICompany CreateCompanyFromSyncService(string syncIdentifier, X509Certificate2 certificate, IProgressReport progress, Action<object> showView)
        {
            ICompany company;
            // The certificate comes from the caller here because the company does not exist yet.
            using (var synchronizationClient = _syncClientFactory.GetSyncClient(_logger, certificate))
            {
                var client = synchronizationClient.Authenticate(certificate);
                // Nothing is created or saved when the account is missing.
                if (!client.IsSyncAccountExist(syncIdentifier))
                    throw new Exception(string.Format("Аккаунт синхронизации {0} не найден на сервере", syncIdentifier));

                // The new company is filled by UpdateCompanyData while the client is still open,
                // and a failed status throws before anything is saved.
                company = _dalFacade.Repositories.CompaniesRepository.CreateNew().Empty().Done();
                company.SyncIdentifier = syncIdentifier;
                company.CeoCertificate = certificate;
                company.IsAllowSync = true;
                CheckStatus(client.UpdateCompanyData(company));
            }
            // The company is saved as synced before module data is pulled, so a module that throws
            // afterwards leaves the saved company in place.
            SaveSyncSuccess(company);

            foreach (var service in _moduleSyncServices.Values)
                service().CreateDataFromServer(company, progress, showView);
            return company;
        }

        public void DisableSync(ICompany company)
        {
            // The server copy is removed first; local sync fields are cleared only when that call
            // succeeds, because CheckStatus throws otherwise.
            CheckStatus(WithClient(company, client => client.RemoveCompanyInfo(company)));

            company.SyncIdentifier = null;
            company.SyncState = SyncStates.None;
            company.LastSyncDate = null;
            company.IsAllowSync = false;
            Save(company);
        }

        public bool CreateSyncAccount(ICompany company, Action<string, Action, Action> confirmAction)
        {
            var info = WithClient(company, client => client.CreateAccount(company, GetCertificate(company)));

            // A null reply, an Error status or an empty account identifier returns false and
            // leaves the company unchanged.
            if (info == null || info.CreationStatus == AccountCreationStatus.Error || string.IsNullOrEmpty(info.AccountIdentifier))
                return false;

            company.SyncIdentifier = info.AccountIdentifier;
            company.IsAllowSync = true;
            SaveSyncSuccess(company);

            foreach (var service in _moduleSyncServices.Values)
                service().SetDataToServer(company, confirmAction);
            return true;
        }

        public bool IsCompanyExist(ICompany company)
        {
            return WithClient(company, client => client.IsCompanyExist(GetCertificate(company).Thumbprint));
        }

        public IEnumerable<SyncAccountInfo> GetExistingAccounts(ICompany company)
        {
            return WithClient(company, client => (client.GetExistingAccounts(GetCertificate(company).Thumbprint) ?? Enumerable.Empty<SyncAccountInfo>()).ToList());
        }

        public bool IsNeedSyncCompany(ICompany company)
        {
            if (!WithClient(company, client => client.IsActualCompanyInfo(company, GetCertificate(company))))
                return true;
            // Outdated company info returns true at once; otherwise modules are asked in turn
            // until one reports data to sync.
            return _moduleSyncServices.Values.Any(service => service().IsNeedSyncData(company));
        }

        public void FullSyncCompanyToServer(ICompany company, IProgressReport progress, Action<string, Action, Action> confirmAction)
        {
            // Company info is pushed before module data, and the success stamp is saved only after
            // every module has run without throwing.
            CheckStatus(WithClient(company, client => client.SetCompanyInfo(company, GetCertificate(company))));

            foreach (var service in _moduleSyncServices.Values)
                service().SetDataToServer(company, confirmAction);
            SaveSyncSuccess(company);
        }

        public void GetCompanyParametersFromServer(ICompany company)
        {
            CheckStatus(WithClient(company, client => client.UpdateCompanyData(company)));
            SaveSyncSuccess(company);
        }

        public void FullSyncCompanyFromServer(ICompany company, IProgressReport progress, Action<object> showView, Func<bool> isHalted)
        {
            // Company parameters are always fetched and saved; isHalted is checked before each
            // module, so a halt skips the remaining modules but not the one already running.
            GetCompanyParametersFromServer(company);
            foreach (var service in _moduleSyncServices.Values)
            {
                if (isHalted())
                    return;
                service().GetDataFromServer(company, progress, showView);
            }
        }

        /// <summary>
        /// Runs one call on a client signed in with the company's CEO certificate; the client is
        /// closed afterwards.
        /// </summary>
        private T WithClient<T>(ICompany company, Func<IAuthenticatedSyncClient, T> call)
        {
            var certificate = GetCertificate(company);
            // The client is disposed as soon as the call returns, so results must be fully read
            // inside the call, as GetExistingAccounts does with ToList.
            using (var synchronizationClient = _syncClientFactory.GetSyncClient(_logger, certificate))
                return call(synchronizationClient.Authenticate(certificate));
        }

        private static void CheckStatus(LANBEREL.Repository.OperationStatus status)
        {
            // A failed status becomes a plain Exception carrying the server's error description.
            if (!status.IsSuccess)
                throw new Exception(status.ErrorDescription);
        }

        private void SaveSyncSuccess(ICompany company)
        {
            company.SyncState = SyncStates.Success;
            // The sync date is recorded in local time, not UTC.
            company.LastSyncDate = DateTime.Now;
            Save(company);
        }

        private void Save(ICompany company)
        {
            // Each save runs in its own scope; an exception before Commit leaves that scope
            // uncommitted when it is disposed.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                _dalFacade.Repositories.CompaniesRepository.Save(company);
                scope.Commit();
            }
        }
    }
}
