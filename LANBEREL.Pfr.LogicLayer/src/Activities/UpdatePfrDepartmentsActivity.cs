/*
 * Refreshes the locally stored PFR department records from the info service. InnerRun first takes
 * an update lock of type PfrConnectionParams in an infrastructure unit of work and halts if the
 * lock is not obtained. It then returns early when there is no available non-archive connection;
 * otherwise UpdateAll opens a WCF proxy to the configured host and port, with an alternative host
 * and port, and walks the departments taken from the repository or an injected delegate. In
 * CheckOnly mode each department is compared with the server data and differences are counted in
 * UpdatesCount. In the other mode changes are written through the department updater and committed
 * per department. Server certificates go into an AddressBook store that is opened lazily and
 * shared by every department. The lock is released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using TORDALOR.Crypto.Properties;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Reflection;
using TORDALOR.Utility.Misc;
using ServiceModel = System.ServiceModel;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Действие для обновления списка органов ПФР из базы
    /// </summary>
    public sealed class UpdatePfrDepartmentsActivity : UpdateActivity
    {
        #region Конструкторы

        /// <summary>
        /// Lifetime in seconds requested from GraspLock; UpdatePostServerSettingsActivity asks for
        /// the same value and the same lock type.
        /// </summary>
        public const int PfrConnectionParamsLifetime_Seconds = 300;

        private IPfrSettingsService _settingsService;

        private IPfrDalFacade _dalFacade;
        private IPfrUoWService _uowService;

        private IWcfFactory _wcfFactory;

        private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;

        /// <summary>
        /// Null when the shorter constructor is used, in which case UpdateAll reads every
        /// department from the repository.
        /// </summary>
        private readonly Func<IEnumerable<IPFRDepartment>> _getDepartmentsForUpdate;
        /// <summary>
        /// Сервис обновления ПФР.
        /// </summary>
        private readonly IPfrDepartmentUpdater _departmentUpdater;
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="UpdatePfrDepartmentsActivity"/>
        /// </summary>
        public UpdatePfrDepartmentsActivity(
            UpdateMode mode,
            IPfrSettingsService settingsService, IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
            IPfrDepartmentUpdater departmentUpdater)
            : base(UpdateRequestNames.UpdatePfrDepartments.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePfrDepartments)
        {
            _settingsService = settingsService;

            _dalFacade = dalFacade;
            _uowService = uowService;

            _wcfFactory = wcfFactory;

            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;

            _departmentUpdater = departmentUpdater;
        }

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="UpdatePfrDepartmentsActivity"/>
        /// </summary>
        public UpdatePfrDepartmentsActivity(
            UpdateMode mode,
            IPfrSettingsService settingsService, IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
            IPfrDepartmentUpdater departmentUpdater,
            Func<IEnumerable<IPFRDepartment>> getDepartmentsForUpdate)
            : this(mode, settingsService, dalFacade, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, departmentUpdater)
        {
            _getDepartmentsForUpdate = getDepartmentsForUpdate;
        }

        #endregion

        /// <summary>
        /// Выполняет действие обновления
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // Released in the finally block whenever GraspLock has left a non-null lock here,
            // including after the early returns below.
            IUpdateLock gps = null;

            try
            {
                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
                    // The scope is committed only when the lock is obtained; otherwise it is
                    // disposed uncommitted and the activity is halted.
                    if (_updateLockRepository.GraspLock(PfrConnectionParamsLifetime_Seconds, UpdateLockType.PfrConnectionParams, out gps))
                    {
                        scope.Commit();
                    }
                    else
                    {
                        Halt();
                        return;
                    }
                }

                using (_uowService.GetReadonlyScope())
                {
                    var ts = new PfrConnectionQueryParam
                    {
                        IsAvailable = true,
                        ForArchiveCompany = false
                    };

                    // Without any available non-archive connection nothing is contacted or updated
                    // and UpdatesCount keeps its previous value.
                    if (_dalFacade.Repositories.ConnectionRepository.QueryCount(ts) == 0)
                    {
                        return;
                    }
                }

                OnDisplayPercent(new PercentRecalcEventArgs(this, -1));
                UpdateAll(progress);
            }
            finally
            {
                if (gps != null)
                {
                    using (var scope = _uowInfrastructureService.GetReadWriteScope())
                    {
                        _updateLockRepository.ReleaseLock(gps);
                        scope.Commit();
                    }
                }
            }
        }

        private void UpdateAll(IProgressReport progress)
        {
            // Reset so the count reflects only differences found in this run.
            UpdatesCount = 0;
            progress.ReportProgress(DateTime.Now.ToString());

            string serverHost = this._settingsService.PfrServerHost;
            int serverPort = this._settingsService.PfrServerPort;

            // The proxy stays open for the whole department loop and is disposed after the
            // certificate store has been closed.
            using (var proxyKeeper = this._wcfFactory.CreateInfoServiceProxy(
                serverHost,
                serverPort,
                this._settingsService.PfrServerAlternativeHost,
                this._settingsService.PfrServerAlternativePort))
            {
                progress.ReportProgress(String.Format("ПФР. Соединение с сервером {0}:{1}...", serverHost, serverPort));
                proxyKeeper.Proxy.Open();

                IEnumerable<IPFRDepartment> pfrDepartments;
                if (_getDepartmentsForUpdate == null)
                {
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitedScope))
                    {
                        // ToList loads the departments while the scope is still open, so the loop
                        // does not query after it is disposed.
                        pfrDepartments = this._dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam ()).ToList();
                    }
                }
                else
                {
                    // The delegate's sequence is used as returned and enumerated once by the loop.
                    pfrDepartments = _getDepartmentsForUpdate();
                }

                // The store is opened on the first call of getStoreFunc, whether that call comes
                // from CheckInstall or from the department updater, and is reused for all later
                // departments; the closure shares this variable so the finally block can close it.
                X509Store store = null;
                Func<X509Store> getStoreFunc = () => {
                    if (store == null)
                    {
                        store = new X509Store ("AddressBook", Settings.Default.StoreLocation);
                        store.Open (OpenFlags.ReadWrite);
                    }
                    return store;
                };

                try
                {
                    foreach(var pfrDep in pfrDepartments)
                    {
                        if (UpdateMode == UpdateMode.CheckOnly)
                            progress.ReportProgress(String.Format("ПФР. Проверка обновления органа ПФР с номером {0}...", pfrDep.RegistrationNumber));
                        else
                            progress.ReportProgress(String.Format("ПФР. Обновление органа ПФР с номером {0}...", pfrDep.RegistrationNumber));
                        // A null result means the server raised a fault for this number; the
                        // department is skipped with a message.
                        var update = this.GetAbonentPFRDepartment(proxyKeeper.Proxy, pfrDep.RegistrationNumber);
                        if (update == null)
                        {
                            progress.ReportProgress(String.Format(Text.Update_PFRDepartmentNotFound, pfrDep.RegistrationNumber));
                            continue;
                        }

                        // Each department gets its own scope; in update mode it is committed right
                        // after that department, so the commits of earlier departments are already
                        // done if a later one throws, while in CheckOnly mode the scope is never
                        // committed.
                        using (var scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitedScope))
                        {
                            if (UpdateMode == UpdateMode.CheckOnly)
                            {
                                this.CheckUpdate(pfrDep, update, progress, getStoreFunc);
                            }
                            else
                            {
                                this.Update(pfrDep, update, progress, getStoreFunc);
                                scope.Commit();
                            }
                        }
                    }
                }
                finally
                {
                    if (store != null)
                    {
                        store.Close();
                        store = null;
                    }
                }
            }

            progress.ReportProgress(Text.Update_UpdateCompleted);
        }

        /// <summary>
        /// Counts a department as needing an update when any compared value differs. Comparison is
        /// made with placeCertsInStore false, so check mode never adds certificates to the store. A
        /// null department or a server reply with no certificates is reported and not counted.
        /// </summary>
        private void CheckUpdate(IPFRDepartment pfrDep, PFRInfo update, IProgressReport progress, Func<X509Store> getStoreFunc)
        {
            /* Метод сравнивает локальные настройки с серверными. Если хоть в одном параметре
             обнаружена разница, считаем, что надо обновиться.
             */
            if (pfrDep == null || update.Certificates.Length == 0)
            {
                progress.ReportProgress(Text.Update_NoPFRCertInfo);
                return;
            }

            /* Заполняем информацию из сервера*/
            if (CheckClientServerValuesEqual(pfrDep, update, getStoreFunc, false) == false)
            {
                progress.ReportProgress(Text.Update_NewPFRCertFound);
                // Incremented once per differing department; for example two departments out of
                // five with changed e-mail give UpdatesCount 2.
                UpdatesCount++;
                return;
            }

            progress.ReportProgress(Text.Update_NoPFRUpdateRequired);
        }

        /// <summary>
        /// Writes server data into the department and saves it only when something differs or the
        /// department is new. A null department is created with a fresh identifier and the server's
        /// registration number. For an existing one, the comparison runs with placeCertsInStore
        /// true, so server certificates are added to the store even when no other value has
        /// changed.
        /// </summary>
        private void Update(IPFRDepartment pfrDepartment, PFRInfo update, IProgressReport progress, Func<X509Store> getStoreFunc)
        {
            if (pfrDepartment == null)
            {
                progress.ReportProgress(Text.Update_QueryPFRDepartmentComleted);

                pfrDepartment = this._dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
                pfrDepartment.Identifier = Guid.NewGuid();
                pfrDepartment.RegistrationNumber = update.RegNumber;
                _departmentUpdater.UpdateDepartmentFromServer(pfrDepartment, update, getStoreFunc);

                this._dalFacade.Repositories.PFRDepartmentRepository.Save(pfrDepartment);
            }
            else
            {
                /* Заполняем информацию из сервера */
                if (CheckClientServerValuesEqual(pfrDepartment, update, getStoreFunc, true) == false)
                {
                    progress.ReportProgress(Text.Update_QueryPFRDepartmentComleted);

                    _departmentUpdater.UpdateDepartmentFromServer(pfrDepartment, update, getStoreFunc);
                    this._dalFacade.Repositories.PFRDepartmentRepository.Save(pfrDepartment);
                }
                else
                {
                    progress.ReportProgress(Text.Update_NoPFRUpdateRequired);
                }
            }
        }

        /// <summary>
        /// Returns null when the service raises a FaultException for the number; any other
        /// exception is rethrown unchanged and ends the run.
        /// </summary>
        private PFRInfo GetAbonentPFRDepartment(IInfoService proxy, string abonentRegNumber)
        {
            PFRInfo pfrInfo = null;
            try
            {
                pfrInfo = proxy.GetPFRInfo(abonentRegNumber);
            }
            catch (ServiceModel.FaultException)
            {
                // Если пфр не нашелся - проблем нет
            }
            catch (Exception)
            {
                throw;
            }

            return pfrInfo;
        }

        /// <summary>
        /// Checks in order: registration number, certificates, time zone, package version (enum
        /// cast to int), then an exact, case-sensitive e-mail match. The registration number is
        /// skipped when the server sends it empty. The first difference returns false, so when the
        /// number differs the certificate step, and with it any store installation, does not run.
        /// </summary>
        private bool CheckClientServerValuesEqual(IPFRDepartment client, PFRInfo server, Func<X509Store> getStoreFunc, bool placeCertsInStore)
        {
            if (!String.IsNullOrEmpty(server.RegNumber) && client.RegistrationNumber != server.RegNumber)
                return false;
            if (this.IsClientServerPFRCertsEqual(client, server, getStoreFunc, placeCertsInStore) == false)
                return false;
            if (client.TimeZone != server.TimeZone)
                return false;
            if ((int)client.PackageVersion != server.PackageVersion)
                return false;
            if (client.Email != server.Email)
                return false;

            return true;
        }

        /// <summary>
        /// Parses every certificate byte array from the server; when asked, each one is also
        /// installed in the store as soon as it is parsed.
        /// </summary>
        private X509Certificate2[] GetServerPFRCerts(PFRInfo info, bool placeCertsInStore, Func<X509Store> getStoreFunc)
        {
            var certs = new List<X509Certificate2>();
            foreach(var certBytes in info.Certificates)
            {
                var cert = new X509Certificate2(certBytes);
                certs.Add(cert);

                if (placeCertsInStore)
                {
                    CheckInstall(cert, getStoreFunc);
                }
            }

            return certs.ToArray();
        }

        private bool IsClientServerPFRCertsEqual(IPFRDepartment client, PFRInfo server, Func<X509Store> getStoreFunc, bool placeCertsInStore)
        {
            // Compares the thumbprints stored on the department's certificates against the
            // certificates parsed from the server reply.
            return IsClientServerPFRCertsEqual(client.Certificates.Select(c => c.CertificateThumbprint).ToArray(), GetServerPFRCerts(server, placeCertsInStore, getStoreFunc));
        }

        /// <summary>
        /// Checks only that every server certificate's thumbprint is among the client's; extra
        /// client thumbprints do not count as a difference. For example client {T1, T2} and server
        /// {T1} compare equal, while client {T1} and server {T1, T2} do not. An empty server list
        /// always compares equal.
        /// </summary>
        private bool IsClientServerPFRCertsEqual(string[] clientThumbs, X509Certificate2[] serverCerts)
        {
            foreach (var cert in serverCerts)
            {
                if (!clientThumbs.Contains(cert.Thumbprint))
                    return false;
            }
            return true;
        }

        private void CheckInstall(X509Certificate2 cert, Func<X509Store> getStoreFunc)
        {
            var x509Store = getStoreFunc();
            // Searching with validOnly false also finds expired or untrusted certificates, so a
            // certificate is added only when no certificate with that thumbprint is present in any
            // state.
            if (x509Store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 0)
                x509Store.Add(cert);
        }
    }
}
