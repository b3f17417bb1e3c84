/*
 * Compares the server's published specop identity and certificate with the stored settings. In
 * Update mode it overwrites those settings and installs the new certificate. It grasps the same
 * EdoConnectionParams update lock as the connection-settings update, releases it in finally, and
 * reports any exception through progress instead of throwing. In CERepMode the check is skipped
 * when no available, non-archived connection exists, and CheckOnly mode only counts the pending
 * update.
 */
using System;
using System.ServiceModel;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Edo;
using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.LogicLayer.Update.Activities;
using LANBEREL.Infrastructure.DAL.Entities;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Edo.LogicLayer.Update
{
    public class UpdateSpecopSettingsActivity : UpdateActivity
    {
        /// <summary>
        /// Lifetime, in seconds, of the EdoConnectionParams update lock grasped in InnerRun.
        /// </summary>
        public const int EdoConnectionParamsLifetime_Seconds = 300;

        protected IEdoSettingsService _settings;
        protected IEdoUoWService _uowService;
        protected IEdoDalFacade _dalFacade;
        protected IWcfFactory _wcfFactory;
        /// <summary>
        /// A callback that installs a certificate into a named store. The shorter constructor
        /// supplies one that calls InstallToAll.
        /// </summary>
        private CertificateInstallDelegate _certificateInstallMethod;
        private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;

        /// <summary>
        /// Delegates to the full constructor with a lambda that passes the certificate and the
        /// store name to InstallToAll.
        /// </summary>
        public UpdateSpecopSettingsActivity(UpdateMode mode, IEdoSettingsService settingsSvc, IEdoUoWService uowService,
                                            IEdoDalFacade dalFacade, IWcfFactory wcfFactory,
                                            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository)
            : this(mode, settingsSvc, uowService, dalFacade, wcfFactory, uowInfrastructureService, updateLockRepository,
            (cert, store) => cert.InstallToAll(store)) { }

        /// <summary>
        /// Конструктор UpdateSpecopSettingsActivity.
        /// </summary>
        public UpdateSpecopSettingsActivity(UpdateMode mode, IEdoSettingsService settingsSvc, IEdoUoWService uowService,
                                            IEdoDalFacade dalFacade, IWcfFactory wcfFactory,
                                            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
                                            CertificateInstallDelegate certificateInstallMethod)
            : base(
                UpdateRequestNames.UpdateSpecopSettingsActivity.GetStringValueFrom(),
                mode,
                UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdateSpecopSettingsActivity)
        {
            _settings = settingsSvc;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _wcfFactory = wcfFactory;
            // This may be null. StartSpecopSettingsUpdate then skips installation but still stores
            // the new thumbprint.
            _certificateInstallMethod = certificateInstallMethod;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            IUpdateLock fParamsLock = null;
            try
            {

                // The lock is grasped and committed in its own infrastructure scope. On failure,
                // Halt is called and nothing is committed.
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
                try
                {
                    // inf:IsCERepMode only gates an early exit: when there are zero available,
                    // non-archived connections, the update is not started at all.
                    if (_settings.GetSetting<bool>("inf:IsCERepMode"))
                    {
                        using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                        {
                            var queryParam = new EdoConnectionQueryParam()
                            {
                                IsArchive = false,
                                IsAvailable = true
                            };
                            // Returning inside the try still runs the finally block that releases
                            // the lock.
                            if (_dalFacade.Repositories.ConnectionRepository.QueryCount(queryParam) == 0)
                                return;
                        }
                    }

                    StartSpecopSettingsUpdate(progress);
                }
                catch (Exception ex)
                {
                    progress.ReportError(ex);
                }
            }
            finally
            {
                // The lock is released only when one was obtained, inside a fresh write scope that
                // is then committed.
                if (fParamsLock != null)
                    using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                    {
                        _updateLockRepository.ReleaseLock(fParamsLock);
                        scope.Commit();
                    }
            }
        }

        private void StartSpecopSettingsUpdate(IProgressReport progress)
        {
            // The header and start message are reported before contacting the server, so they
            // appear even when the server is unreachable.
            progress.ReportHeader(Text.UpdateConnections);
            progress.ReportProgress(Text.UpdateSpecopSettingsActivity_Start);

            using (var cl = _wcfFactory.CreateInfoServiceProxy(_settings.EDOServerHost,
                                                       _settings.EDOServerPort,
                                                       _settings.EDOServerAlternativeHost,
                                                       _settings.EDOServerAlternativePort
                    ))
            {
                PostServerInfo result;
                try
                {
                    // Only EndpointNotFoundException is handled here, after both the primary and
                    // the alternative addresses have been passed to the proxy. Other faults
                    // propagate to the catch in InnerRun.
                    result = cl.Proxy.GetSelfPostServerInfo();
                }
                catch (EndpointNotFoundException ex)
                {
                    // Если сервер не найден по первичному и вторичному - то считаем, что ошибка.
                    progress.ReportError(ex);
                    return;
                }
               

                // Флаги наличия изменений для каждого из четырех параметров
                bool name_changes = result.EDOSpecopIdentifier != _settings.SpecopIdentifier,
                     inn_changes = result.EDOInn != _settings.SpecopInn,
                     edo_name_changes = result.EDOSpecopName != _settings.SpecopName;
                // The certificate is built from CertificateData before the comparison. Its
                // Thumbprint is compared with the stored EDOServerThumbprint.
                var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(result.CertificateData);

                bool cert_changes = cert.IsNotNull() && _settings.EDOServerThumbprint != cert.Thumbprint;

                // Any one difference is enough. For example, the same identifier, INN and name but
                // a new certificate thumbprint still counts as an update.
                bool updates_available = name_changes || inn_changes || edo_name_changes || cert_changes;

                // Если обновление не требуется, выйти из метода
                if (!updates_available)
                    return;

                progress.ReportProgress(Text.UpdateSpecopSettingsActivity_HasUpdates);

                // The switch has cases only for CheckOnly and Update. Any other mode reports
                // HasUpdates and does nothing more.
                switch (this.UpdateMode)
                {
                    case UpdateMode.CheckOnly:
                        // The whole settings block counts as one update, however many of the four
                        // values differ.
                        this.UpdatesCount++;
                        break;
                    case UpdateMode.Update:
                        progress.ReportProgress(Text.UpdateSpecopSettingsActivity_Execute);

                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                        {
                            _settings.SpecopName = result.EDOSpecopName;
                            _settings.SpecopInn = result.EDOInn;
                            _settings.SpecopIdentifier = result.EDOSpecopIdentifier;
                            // A fresh certificate object is built from the same data, used both
                            // for installation and for the stored thumbprint.
                            var newCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(result.CertificateData);
                            if (_certificateInstallMethod.IsNotNull())
                            {
                                // The certificate is installed into the AddressBook store before
                                // the thumbprint setting is written. A throwing install therefore
                                // leaves EDOServerThumbprint unchanged, although the specop name,
                                // INN and identifier have already been assigned to the settings
                                // service.
                                _certificateInstallMethod(newCert, "AddressBook");
                            }
                            _settings.EDOServerThumbprint = newCert.Thumbprint;
                            scope.Commit();
                        }

                        break;
                }
            }
        }
    }
}
