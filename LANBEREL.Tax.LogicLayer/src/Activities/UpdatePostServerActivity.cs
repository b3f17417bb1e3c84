/*
 * Keeps the post server's email and certificate in line with what the info service reports. It
 * holds the same TaxConnectionParams update lock as the certificate update while it asks the
 * service for the post server info. IsUpdateRequired then decides whether the stored email, the
 * stored thumbprint or the installed certificate is out of date. CheckOnly mode only counts the
 * update; other modes save the email and thumbprint and install the certificate. The check for
 * available connections applies only when inf:IsCERepMode is on.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;
using StoreName = System.Security.Cryptography.X509Certificates.StoreName;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class UpdatePostServerActivity : UpdateActivity
	{
        /// <summary>
        /// Lock lifetime passed to GraspLock: 5 * 60 = 300 seconds, the same value the certificate
        /// update uses.
        /// </summary>
        public const int TaxConnectionParamsLifetime_Seconds = 5 * 60;
		
		private ITaxSettingsService _settingsService;
	    private readonly IApplicationSettingsService _appSettings;
	    private ITaxUoWService _uowService;
		private ITaxDalFacade _dalFacade;
		private IWcfFactory _wcfFactory;
		private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;
        /// <summary>
        /// Used only by UpdateParameters, to install the post server certificate into AddressBook.
        /// </summary>
        private readonly ICertificateInstaller _certificateInstaller;

        public UpdatePostServerActivity(UpdateMode mode, ITaxSettingsService settingsService,
            ITaxUoWService uowService, ITaxDalFacade dalFacade, IWcfFactory wcfFactory, 
            IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository,
            IApplicationSettingsService appSettings, ICertificateInstaller certificateInstaller) :
			base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.PostServer), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.PostServer)
		{
			_settingsService = settingsService;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_wcfFactory = wcfFactory;
			_uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
            _appSettings = appSettings;
            _certificateInstaller = certificateInstaller;
		}

		protected override void InnerRun(IProgressReport progress)
		{
            IUpdateLock updateLock = null;
            try
            {

                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
                    // Without the lock the activity halts; the commit only persists a lock that
                    // was actually taken.
                    if (_updateLockRepository.GraspLock(TaxConnectionParamsLifetime_Seconds, UpdateLockType.TaxConnectionParams, out updateLock))
                        scope.Commit();
                    else
                    {
                        Halt();
                        return;
                    }
                }

                // Only in this mode does the run stop early when no available, non-archive
                // connection exists; otherwise it always contacts the service.
                if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        ConnectionQueryParam queryParam = new ConnectionQueryParam
                        {
                            IsAvailable = true,
                            ForArchiveCompany = false
                        };
                        bool proceed = _dalFacade.Repositories.ConnectionRepository.QueryCount(queryParam) > 0;
                        if (!proceed)
                            return;
                    }
                }
                
                using (var infoServiceHelper = _wcfFactory.CreateInfoServiceProxy(_settingsService.SosServerHost,
                    _settingsService.SosServerPort, _settingsService.SosServerAlternativeHost,
                    _settingsService.SosServerAlternativePort))
                {
                    progress.ReportProgress(
                        string.Format("ФНС. Подключение к сервису: {0}...", infoServiceHelper.Proxy.Endpoint.Address.Uri.ToString()));

                    infoServiceHelper.Proxy.Open();
                    // A null answer is reported as an error, and the run returns without calling
                    // Halt, unlike a failed lock.
                    PostServerInfo update = infoServiceHelper.Proxy.GetSelfPostServerInfo();
                    if (update == null)
                    {
                        progress.ReportError(new ApplicationException("Не удалось получить параметры ПС"));
                        return;
                    }   
                    // CheckForUpdate runs in both branches, so each mode reports whether an update
                    // is required.
                    if (UpdateMode == UpdateMode.CheckOnly)
                    {
                        if (CheckForUpdate(progress, update))
                            UpdatesCount++;
                    }
                    else if (CheckForUpdate(progress, update))
                        UpdateParameters(progress, update);
                }			
			}
			finally
			{
			    // Releases the held lock in its own committed scope on every exit, including the
			    // early returns above.
			    if (updateLock != null)
			        using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
			        {
			            _updateLockRepository.ReleaseLock(updateLock);
			            scope.Commit();
			        }	
			}
		}

		private bool CheckForUpdate(IProgressReport progress, PostServerInfo update)
		{
			// CertificateData is parsed into a certificate here only to compare thumbprints and to
			// look it up in the store.
			X509Certificate2 newCert = new X509Certificate2(update.CertificateData);
			if (IsUpdateRequired(update, newCert))
			{
				progress.ReportProgress(Text.Update_PostServerUpdateRequired);
				return true;
			}
			progress.ReportProgress(Text.Update_NoPostServerUpdateRequired);
			return false;
		}

		private void UpdateParameters(IProgressReport progress, PostServerInfo update)
        {
            // The email goes to tax settings and the thumbprint goes to application settings under
            // inf:SosServerThumbprint, then the certificate is installed into AddressBook.
            X509Certificate2 cert = new X509Certificate2(update.CertificateData);
            _settingsService.SaveSetting("tax:PostServerEmail", update.Email);
            _appSettings.SaveSetting("inf:SosServerThumbprint", cert.Thumbprint);
            _certificateInstaller.InstallIfNeed(cert, StoreName.AddressBook);
            progress.ReportProgress(Text.Update_ParametersUpdated);
        }

        private bool IsUpdateRequired(PostServerInfo info, X509Certificate2 newCert)
        {
            string oldEmail = _settingsService.GetSetting<string>("tax:PostServerEmail");
            string storedCertThumbrint = _settingsService.GetSetting<string>("inf:SosServerThumbprint");
            // The comparison ignores case through ToLower, and a null or empty stored email always
            // counts as different; for example, stored Box@Host against reported box@host is not a
            // change.
            bool isEmailsDifferent = string.IsNullOrEmpty(oldEmail) || oldEmail.ToLower() != info.Email.ToLower();
            bool isThumbrintsDifferent = string.IsNullOrEmpty(storedCertThumbrint) ||
                                         storedCertThumbrint.ToLower() != newCert.Thumbprint.ToLower();
			// isInstalled is true when the certificate is not found in AddressBook, so a missing
			// certificate alone makes an update required.
			bool isInstalled = !IsCertificateInstall(newCert.Thumbprint, StoreName.AddressBook);

            // Any one of the three conditions is enough to report an update.
            return isEmailsDifferent || isThumbrintsDifferent || isInstalled;
        }

        /// <summary>
        /// A non-null FindCertificate result for the thumbprint in the named store counts as
        /// installed.
        /// </summary>
        public bool IsCertificateInstall(string certThumbprint, StoreName storeName)
        {
            return certThumbprint.FindCertificate(storeName.ToString()) != null;
        }
	}
}
