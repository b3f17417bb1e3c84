/*
 * Keeps the FSRAR and executive authority certificates current. It fetches their thumbprints from
 * the update service and decides an update is needed when the stored setting differs or the
 * certificate is missing from the AddressBook store. In check-only mode it only counts the needed
 * updates; otherwise it downloads each needed certificate, installs it and saves its thumbprint. A
 * shared update lock, taken and committed in its own transaction, must be grasped first, or the
 * run halts, and the finally block releases it. When the inf:IsCERepMode setting is on and no
 * available, non-archived connection exists, the run ends without contacting the service.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.LogicLayer.Activities
{
    public class UpdateCertficatesActivity : UpdateActivity
    {
        /// <summary>
        /// Number of seconds passed to GraspLock for the FSRAR connection-parameters lock.
        /// </summary>
        public const int FsrarParamsLifetime_Seconds = 300;

        private IFsrarSettingsRepository _settingsService;
        private IFsrarUoWService _uowService;
        private IFsrarDalFacade _dalFacade;
        private IWcfFactory _wcfFactory;
        private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;

        public UpdateCertficatesActivity(LANBEREL.Repository.Enums.UpdateMode mode,
            IFsrarDalFacade dalFacade,
            IInfrastructureUoWService uowInfrastructureService,
            IFsrarUoWService uowService,
            IWcfFactory wcfFactory,
            IFsrarSettingsRepository settingsRepository,
            IUpdateLockRepository updateLockRepository)
            : base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.FsrarCertificate),
            mode,
            UpdateActivityGroupName.CertAndSettings,
            UpdateRequestNames.FsrarCertificate)
                   
        {
            _settingsService = settingsRepository;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _wcfFactory = wcfFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Declared outside the try so the finally block can release it, which happens only
            // when it is non-null.
            IUpdateLock updatelock = null;
            try
            {
                // The lock is grasped and committed in its own read-write transaction before any
                // network work starts.
                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
                    if (!_updateLockRepository.GraspLock(FsrarParamsLifetime_Seconds, UpdateLockType.FsrarConnectionParams, out updatelock))
                    {
                        Halt();
                        return;
                    }
                    scope.Commit();
                }

                // The early return inside this block still passes through finally, so the lock is
                // released.
                if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        var editor = new Fsrar.DAL.QueryObjects.FsrarConnectionQueryParam()
                        {
                            IsAvailable = true,
                            IsArchive = false
                        };

                        if (_dalFacade.Repositories.ConnectionRepository.QueryCount(editor) == 0)
                        {
                            return;
                        }
                    }
                }

                // The proxy is built from the main and alternative host and port settings. The
                // main port is read as an int and the alternative port as a string.
                using (var proxy =
                    _wcfFactory.CreateUpdateServiceProxy(
                        _settingsService.GetSetting<string>("inf:UpdateServerHost"),
                        _settingsService.GetSetting<int>("inf:UpdateServerPort"),
                        _settingsService.GetSetting<string>("inf:UpdateServerAlternativeHost"),
                        _settingsService.GetSetting<string>("inf:UpdateServerAlternativePort")))
                {
                    
                    progress.ReportProgress(string.Format("ФСРАР. Подключение к сервису: {0}...", proxy.Proxy.Endpoint.Address.Uri.ToString()));
                    proxy.Proxy.Open();

                    string fsrarCertThumbprint = proxy.Proxy.GetFsrarCertThumbprint().ToUpperInvariant();
                    string authorityCertThumbprint = proxy.Proxy.GetExecutiveAuthorityCertThumbprint().ToUpperInvariant();

                    // An empty or whitespace thumbprint from the service halts the run before any
                    // setting is compared or changed.
                    if (fsrarCertThumbprint.IsNullEmptyOrWhiteSpace())
                    {
                        progress.ReportError(new ApplicationException("Не был получен отпечаток сертификата шифрования ФСРАР"));
                        
                        this.Halt();
                        return;
                    }

                    if (authorityCertThumbprint.IsNullEmptyOrWhiteSpace())
                    {
                        progress.ReportError(new ApplicationException("Не был получен отпечаток сертификата органа исполнительной власти ФСРАР"));
                        
                        this.Halt();
                        return;
                    }

                    // Each flag below is true when the stored thumbprint differs, ignoring case,
                    // from the one the service returned, or when that certificate is not in the
                    // AddressBook store. For example, equal thumbprints with the certificate
                    // deleted from the store still give true.
                    string currentFsrarCertThumbprint = _settingsService.GetSetting<string>("fsrar:FsrarCertificateThumbprint");
                    string currentAuthorityCertThumbprint = _settingsService.GetSetting<string>("fsrar:AuthorityCertificateThumbprint");

                    //Проверяем нужно ли обновить Сертификат ФСРАР РФ
                    bool needUpdateFsrarCert = !currentFsrarCertThumbprint.Equals(fsrarCertThumbprint, StringComparison.InvariantCultureIgnoreCase) ||
                        !IsCertificateInstall(fsrarCertThumbprint, StoreName.AddressBook);

                    //Проверяем нужно ли обновить Сертификат органа аккредитации
                    bool needUpdateAuthorityCert = !currentAuthorityCertThumbprint.Equals(authorityCertThumbprint, StringComparison.InvariantCultureIgnoreCase) ||
                        !IsCertificateInstall(authorityCertThumbprint, StoreName.AddressBook);

                    // Check-only mode installs nothing and only raises UpdatesCount by 0, 1 or 2.
                    if (UpdateMode.CheckOnly == UpdateMode)
                    {
                        if (needUpdateFsrarCert)
                        {
                            UpdatesCount++;
                        }

                        if (needUpdateAuthorityCert)
                        {
                            UpdatesCount++;
                            return;
                        }
                    }
                    else
                    {
                        // The saved setting is the thumbprint of the downloaded certificate, not
                        // the value the service reported earlier.
                        if (needUpdateFsrarCert)
                        {
                            var cert = new X509Certificate2(proxy.Proxy.GetFsrarCert());
                            InstallCertificate(cert, StoreName.AddressBook);

                            _settingsService.SaveSetting("fsrar:FsrarCertificateThumbprint", cert.Thumbprint);
                            progress.ReportProgress(string.Format("Установлен новый сертификат: {0}, {1}..", cert.Subject, cert.Thumbprint));
                        }

                        if (needUpdateAuthorityCert)
                        {
                            var cert = new X509Certificate2(proxy.Proxy.GetExecutiveAuthorityCert());
                            InstallCertificate(cert, StoreName.AddressBook);

                            _settingsService.SaveSetting("fsrar:AuthorityCertificateThumbprint", cert.Thumbprint);
                            progress.ReportProgress(string.Format("Установлен новый сертификат: {0}, {1}..", cert.Subject, cert.Thumbprint));
                        }
                    }
                }
            }
            finally
            {
                // Release runs in a separate read-write transaction after the work above, whether
                // it finished, returned early or threw.
                if (updatelock != null)
                {
                    using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                    {
                        _updateLockRepository.ReleaseLock(updatelock);
                        scope.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Устанавливается сертификат.
        /// </summary>
        private void InstallCertificate(X509Certificate2 cert, StoreName storeName)
        {
            // Opens the store for writing at the location taken from the crypto settings. It adds
            // the certificate only if no certificate with the same thumbprint is present, and
            // closes the store even when an exception is thrown.
            X509Store store = null;

            try
            {
                store = new X509Store(storeName, TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);

                store.Open(OpenFlags.ReadWrite);

                // Passing validOnly as false means an expired or untrusted certificate with this
                // thumbprint still counts as present, and it is not replaced.
                var certs = store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false);
                if (certs.Count == 0)
                {
                    store.Add(cert);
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

        /// <summary>
        /// Searches only the named store, passing the store name as text, for example
        /// "AddressBook".
        /// </summary>
        public bool IsCertificateInstall(string certThumbprint, StoreName storeName)
        {
            return certThumbprint.FindCertificate(storeName.ToString()) != null;
        }
    }
}
