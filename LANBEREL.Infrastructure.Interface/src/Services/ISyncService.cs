/*
 * Company-level synchronization with the server. It creates a company from a sync identifier and
 * certificate, checks existence and whether a sync is needed, and manages sync accounts. It runs
 * full syncs in both directions. Per-module work is added through AddModuleSyncService as
 * Func<IModuleSyncService> factories, not instances.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface ISyncService
    {
        ICompany CreateCompanyFromSyncService(string syncIdentifier, X509Certificate2 certificate, IProgressReport progress, Action<object> showView);

        /// <summary>
        /// Добавляем к списку, интересующих нашу компанию, сервисов синхронизации,
        /// еще один сервис синхронизации, который требуется учесть.
        /// Таким образом, синхронизируем ровно то, что нам надо.
        /// </summary>
        void AddModuleSyncService(ModuleType module, Func<IModuleSyncService> service);

        void DisableSync(ICompany company);

        /// <summary>
        /// confirmAction has the same shape as the callback IModuleSyncService.SetDataToServer
        /// takes: a message string and two actions.
        /// </summary>
        bool CreateSyncAccount(ICompany company, Action<string, Action, Action> confirmAction);

        bool IsCompanyExist(ICompany company);

        IEnumerable<SyncAccountInfo> GetExistingAccounts(ICompany company);

        bool IsNeedSyncCompany(ICompany company);

        void FullSyncCompanyToServer(ICompany company, IProgressReport progress, Action<string, Action, Action> confirmAction);

        void GetCompanyParametersFromServer(ICompany company);

        /// <summary>
        /// Unlike FullSyncCompanyToServer, this pull also takes showView and an isHalted callback,
        /// as ISyncReporting.SendAndReceiveReporting does.
        /// </summary>
        void FullSyncCompanyFromServer(ICompany company, IProgressReport progress, Action<object> showView, Func<bool> isHalted);
    }
}
