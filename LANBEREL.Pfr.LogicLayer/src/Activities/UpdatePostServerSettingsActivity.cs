/*
 * Checks the PFR mail server's registration parameters, its e-mail and certificate, and applies
 * them when they differ. InnerRun takes the same PfrConnectionParams update lock as the department
 * update and halts if it cannot get it. When the inf:IsCERepMode setting is true, it also returns
 * early without an available non-archive connection. It then fetches PostServerInfo over WCF and
 * passes it to Update, which compares it with the stored settings and the AddressBook store,
 * records the result in UpdatesCount, and in update mode saves the e-mail and thumbprint and
 * installs the certificate. The lock is released in a finally block.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Reflection;
using System;
using System.Security.Cryptography.X509Certificates;
using ServiceModel = System.ServiceModel;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.Crypto;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Действие для обновления регистрационных параметров сервера почты ПФР и сертификата абонента
    /// </summary>
    public class UpdatePostServerSettingsActivity : UpdateActivity
    {
        #region Конструкторы

        public const int PfrConnectionParamsLifetime_Seconds = 300;

        private IPfrSettingsService _settingsService;

        private IWcfFactory _wcfFactory;

        private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly ICertificateInstaller _certificateInstaller;

        /// <summary>
        /// Необходимо ли выполнить обновление
        /// </summary>
        private bool NeedUpdate 
        {
            // NeedUpdate is kept in UpdatesCount: true stores 1 and false stores 0, so this
            // activity never reports more than one update.
            get { return UpdatesCount > 0; }
            set { UpdatesCount = value ? 1 : 0; }
        }

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="UpdatePostServerSettingsActivity"/>
        /// </summary>
        public UpdatePostServerSettingsActivity(
            UpdateMode mode,
            IPfrSettingsService settingsService,
            IWcfFactory wcfFactory, 
            IInfrastructureUoWService uowInfrastructureService, 
            IUpdateLockRepository updateLockRepository,
            IPfrUoWService uowService,
            IPfrDalFacade dalFacade,
            ICertificateInstaller certificateInstaller)
            : base(UpdateRequestNames.UpdatePostService.GetStringValueFrom(), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.UpdatePostService)
        {
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;

            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;

            _uowService = uowService;
            _dalFacade = dalFacade;
            _certificateInstaller = certificateInstaller;
        }
        #endregion

        /// <summary>
        /// Выполняет действие обновления
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // Released in the finally block whenever GraspLock has left a non-null lock here,
            // including after halting or returning early.
            IUpdateLock gps = null;

            try
            {

                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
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

                // The connection count check applies only when this setting is true; otherwise the
                // server is queried regardless of connections.
                if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        var ts = new PfrConnectionQueryParam
                        {
                            IsAvailable = true,
                            ForArchiveCompany = false
                        };

                        if (_dalFacade.Repositories.ConnectionRepository.QueryCount(ts) == 0)
                        {
                            return;
                        }
                    }
                }

                OnDisplayPercent(new PercentRecalcEventArgs(this, -1));

                //Получение данных с сервера
                progress.ReportProgress(DateTime.Now.ToString());
                progress.ReportProgress(Text.Update_PostServerUpdate);

                // The call completes inside the proxy's using block, so the returned data is read
                // before the proxy is disposed.
                var serverInfo = GetPostServerInfoByWcf(progress);

                //Обновление настроек
                Update(progress, serverInfo);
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

        private PostServerInfo GetPostServerInfoByWcf(IProgressReport progress)
        {
            using (var proxyKeeper = this._wcfFactory.CreateInfoServiceProxy(
                this._settingsService.PfrServerHost, 
                this._settingsService.PfrServerPort,
                this._settingsService.PfrServerAlternativeHost, this._settingsService.PfrServerAlternativePort))
            {
                progress.ReportProgress(String.Format(Text.Update_ConnectingToServer, proxyKeeper.Proxy.Endpoint.Address.Uri.ToString()));
                proxyKeeper.Proxy.Open();
                progress.ReportProgress(String.Format(Text.Update_QueryTSParams));
                // Any communication failure propagates out of InnerRun after the lock is released.
                return proxyKeeper.Proxy.GetSelfPostServerInfo();
            }
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        /// <param name="progress">прогресс</param>
        /// <param name="update">обновление с сервера</param>
        public bool Update(IProgressReport progress, PostServerInfo update)
        {
            //проверка 
            NeedUpdate = CheckForUpdate(progress, update);

            // In CheckOnly mode only the need is recorded; parameters are written only in Update
            // mode.
            if (UpdateMode.Update == UpdateMode && NeedUpdate)
            {
                UpdateParameters(progress, update);
            }

            progress.ReportProgress(Text.Update_OperationCompleted);

            // The returned flag equals the one stored in UpdatesCount; InnerRun does not use the
            // return value.
            return NeedUpdate;
        }

        /// <summary>
        /// Проверка данных для обновления.
        /// </summary>
        /// <param name="progress">хранения прогресса</param>
        /// <param name="update">обновление с сервера</param>
        private bool CheckForUpdate(IProgressReport progress, PostServerInfo update)
        {
            // The certificate is parsed from the raw bytes; invalid data throws here and ends the
            // run.
            X509Certificate2 cert = new X509Certificate2(update.CertificateData);
            if (IsUpdateRequired(update, cert))
            {
                progress.ReportProgress(Text.Update_PostServerUpdateRequired);
                return true;
            }
            else
            {
                progress.ReportProgress(Text.Update_NoPostServerUpdateRequired);
                return false;
            }
        }

        /// <summary>
        /// Обновление параметров
        /// </summary>
        /// <param name="progress">хранения прогресса</param>
        /// <param name="update">обновление с сервера</param>
        private void UpdateParameters(IProgressReport progress, PostServerInfo update)
        {
            // The bytes are parsed again independently of CheckForUpdate, and the thumbprint saved
            // below comes from this copy.
            X509Certificate2 cert = new X509Certificate2(update.CertificateData);

            this._settingsService.SaveSetting<string>("pfr:PfrServerEMail", update.Email);
            this._settingsService.SaveSetting<string>("pfr:PfrCertificateThumbprint", cert.Thumbprint);

            // Installation goes to the AddressBook store, the same store IsUpdateRequired
            // inspects, so the next run sees the certificate as installed.
            this._certificateInstaller.InstallIfNeed(cert, StoreName.AddressBook);

            progress.ReportProgress(Text.Update_ParametersUpdated);
        }

        private bool IsUpdateRequired(PostServerInfo info, X509Certificate2 newCert)
        {
            var LocalPfrServerEMail = this._settingsService.GetSetting<string>("pfr:PfrServerEMail");
            var pfrCertificateThumbprint = this._settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");

            // Despite its name, this flag is true when an update is needed: the stored e-mail is
            // empty or differs ignoring case. For example a stored "A@x" against a server "a@X"
            // lowercases to equal values and gives false.
            bool isPfrEmailEqual = String.IsNullOrEmpty(LocalPfrServerEMail)
                || LocalPfrServerEMail.ToLower() != info.Email.ToLower();
            // True when no thumbprint is stored or it differs from the new certificate's
            // thumbprint ignoring case.
            bool isCertificateRequiresUpdate = String.IsNullOrEmpty(pfrCertificateThumbprint)
                || pfrCertificateThumbprint.ToLower() != newCert.Thumbprint.ToLower();

            bool isCertificateInstall = false;
            // The store is checked even when one of the flags above is already true.
            isCertificateInstall = IsCertificateInstall(newCert.Thumbprint, StoreName.AddressBook);

            // Any single trigger is enough: changed or missing e-mail, changed or missing
            // thumbprint, or a certificate absent from the store.
            return isPfrEmailEqual || isCertificateRequiresUpdate || !isCertificateInstall;
        }

        public bool IsCertificateInstall(string certThumbprint, StoreName storeName)
        {
            // The store name is passed as the enum's text, for example "AddressBook"; a non-null
            // result from the lookup counts as installed.
            return certThumbprint.FindCertificate(storeName.ToString()) != null;
        }
    }
}
