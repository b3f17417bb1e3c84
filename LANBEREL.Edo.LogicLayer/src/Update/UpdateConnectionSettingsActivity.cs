/*
 * Refreshes the work mode of connections that are not in full mode by asking the EDO service
 * whether each company's CEO certificate may send data. Both this activity and
 * UpdateSpecopSettingsActivity grasp the same EdoConnectionParams update lock for 300 seconds; if
 * it cannot be taken, Halt is called and nothing is queried. Only connections whose CEO
 * certificate issuer name has the 1.2.643.100.1 component equal to LorviTecOgrn are checked. Each
 * answer sets the mode to Full or PingError and saves the connection, and the batch is committed
 * in one write scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.EDOServiceReference;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using TORDALOR.Crypto;

namespace LANBEREL.Edo.LogicLayer.Update
{
    public class UpdateConnectionSettingsActivity : UpdateActivity, IUpdateForCompanyActivity
    {
        /// <summary>
        /// Lifetime of the EdoConnectionParams update lock, in seconds, passed to GraspLock.
        /// </summary>
        public const int EdoConnectionParamsLifetime_Seconds = 300;
        private const string LorviTecOgrn = "1086731015172";

        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IEdoSettingsService _settingsService;
        private IWcfFactory _wcfFactory;
        /// <summary>
        /// Set through ForCompany. A null value means every non-archived, available, sync-enabled
        /// connection that is not in full mode.
        /// </summary>
        private ICompany _company;
        private IUpdateLockRepository _updateLockRepository;
        private IInfrastructureUoWService _uowInfrastructureService;

        public UpdateConnectionSettingsActivity(UpdateMode mode, IEdoDalFacade dalFacade, IEdoUoWService uowService,
                                                IEdoSettingsService settingsService, IWcfFactory wcfFactory,
                                                IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository)
            : base(
                UpdateRequestNames.UpdateConnectionSettingsActivity.GetStringValueFrom(),
                mode,
                UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdateConnectionSettingsActivity)
        {
            _dalFacade = dalFacade;
            _settingsService = settingsService;
            _uowService = uowService;
            _wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
        }

        #region Реализация IUpdateForCompanyActivity

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        #region Переопределённые методы ActivityBase

        protected override void InnerRun(IProgressReport progress)
        {
            IUpdateLock fParamsLock = null;
            try
            {
                // The lock is grasped and committed in its own infrastructure write scope before
                // the long-running work starts. Commit is skipped when grasping fails.
                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
                    if (!_updateLockRepository.GraspLock(EdoConnectionParamsLifetime_Seconds,
                        UpdateLockType.EdoConnectionParams, out fParamsLock))
                    {
                        this.Halt();
                        return;

                    }
                    scope.Commit();
                }
                // Errors from the update itself are reported to progress rather than rethrown, so
                // the finally block below still runs and InnerRun returns without throwing.
                try
                {
                    InnerRunActivity(progress);
                }
                catch (Exception ex)
                {
                    progress.ReportError(ex);
                }
            }
            finally
            {
                // Release is attempted only when GraspLock produced a lock object. It needs its
                // own write scope because the scope used for grasping is already disposed.
                if (fParamsLock != null)
                    using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                    {
                        _updateLockRepository.ReleaseLock(fParamsLock);
                        scope.Commit();
                    }
            }
        }

        private void InnerRunActivity(IProgressReport progress)
        {
            // A single write scope covers querying, filtering and saving. It is committed only at
            // the end, after every connection has been handled.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredForWrite))
            {
                IEnumerable<IConnection> connections = null;
                if (_company.IsNull())
                {// Перебрать все соединения
                    var query = new EdoConnectionQueryParam()
                    {
                        IsArchive = false,
                        IsAvailable = true,
                        IsAllowSync = true,
                        IsFullMode = false
                    };
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                }
                else
                {// Получить сразу...
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam()
                        {
                            CompanyIdentifiers = new Guid[] { _company.Identifier },
                            IsFullMode = false
                        }).ToList();
                }

                // This filter runs in memory on the loaded list. A null certificate or a null
                // issuer name excludes the connection instead of failing.
                connections = connections.Where(c =>
                    c.Company.CeoCertificate != null &&
                    c.Company.CeoCertificate.IssuerName != null &&
                    Helper.GetNameComponent(c.Company.CeoCertificate.IssuerName, "1.2.643.100.1") == LorviTecOgrn).ToList();

                // With no matching connection, nothing is reported and no proxy is created.
                if (connections.Count() == 0)
                    return;
                

                progress.ReportProgress(Text.UpdateConnectionSettingsActivity_Start);
                // The proxy receives both the primary and the alternative host and port. cl is
                // disposed when the loop finishes or returns.
                using (var cl = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost,
                                                           _settingsService.EDOServerPort,
                                                           _settingsService.
                                                               EDOServerAlternativeHost,
                                                           _settingsService.
                                                               EDOServerAlternativePort
                        ))
                {
                    try
                    {
                        foreach (IConnection connection in connections)
                        {
                            // опрашиваем сервер и устанавливаем состояние соединения
                            bool isAccess = cl.Proxy.CanSendData(connection.Company.CeoCertificateThumbprint);
                            // Each connection is saved right after its answer. Any exception other
                            // than EndpointNotFoundException leaves the remaining connections
                            // unprocessed and skips Commit.
                            connection.Mode = isAccess
                                ? ConnectionWorkMode.Full
                                : ConnectionWorkMode.PingError;
                            //сохранить соединение...
                            _dalFacade.Repositories.ConnectionRepository.Save(connection);
                        }
                    }
                    catch (System.ServiceModel.EndpointNotFoundException ex)
                    {
                        // Если сервер не найден по первичному и вторичному - то считаем, что ошибка.
                        progress.ReportError(ex);
                        // Returning here also skips scope.Commit below, so mode changes saved
                        // earlier in this loop are not committed.
                        return;
                    }
                    progress.ReportProgress(Text.UpdateConnectionSettingsActivity_End);

                }
                // Commit runs only after every connection was queried without an endpoint failure.
                scope.Commit();
            }
        }

        #endregion
    }
}
