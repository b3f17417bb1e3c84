/*
 * Keeps the certificate published by the info service installed and recorded. A run first holds an
 * update lock of type TaxConnectionParams, taken in an infrastructure read-write scope and
 * released in finally. It skips the work when no available connection exists outside archived
 * companies. Otherwise it downloads the certificate's raw data and compares it with the
 * tax:GPR3Thumbprint setting and the AddressBook store. In CheckOnly mode an outdated certificate
 * only raises UpdatesCount; in other modes the certificate is installed and its thumbprint is
 * saved.
 */
using System;
using System.ServiceModel;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.DictionaryRepository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Reflection;
using TORDALOR.Crypto;
using TORDALOR.Crypto.Properties;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;
using X509Certificate = System.Security.Cryptography.X509Certificates.X509Certificate;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;
using X509FindType = System.Security.Cryptography.X509Certificates.X509FindType;
using StoreLocation = System.Security.Cryptography.X509Certificates.StoreLocation;
using OpenFlags = System.Security.Cryptography.X509Certificates.OpenFlags;
using StoreName = System.Security.Cryptography.X509Certificates.StoreName;
using X509Store = System.Security.Cryptography.X509Certificates.X509Store;
using StringComparison = System.StringComparison;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	public class UpdateCertificatesActivity : UpdateActivity
	{
		/// <summary>
		/// Lock lifetime passed to GraspLock: 5*60 = 300 seconds.
		/// </summary>
		public const int TaxConnectionParamsLifetime_Seconds = 5*60;

		private ITaxSettingsService _settingsService;
		private ITaxUoWService _uowService;
		private ITaxDalFacade _dalFacade;
		private IWcfFactory _wcfFactory;
		private IInfrastructureUoWService _uowInfrastructureService;
        private IUpdateLockRepository _updateLockRepository;

        public UpdateCertificatesActivity(UpdateMode mode, ITaxSettingsService settingsService,
			ITaxUoWService uowService, ITaxDalFacade dalFacade, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository) :
			base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.Certificates), mode, UpdateActivityGroupName.CertAndSettings, UpdateRequestNames.Certificates)
		{
			_settingsService = settingsService;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_wcfFactory = wcfFactory;
			_uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
		}

		protected override void InnerRun(IProgressReport progress)
		{
            IUpdateLock updateLock = null;
            try
            {
                using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
                {
                    // The scope is committed only when the lock was taken; otherwise the activity
                    // halts without contacting the service.
                    if (_updateLockRepository.GraspLock(TaxConnectionParamsLifetime_Seconds, UpdateLockType.TaxConnectionParams, out updateLock))
                        scope.Commit();
                    else
                    {
                        Halt();                        
                        return;
                    }
                }

                // Returns early when no connection is available outside archived companies;
                // finally still releases the lock.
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

                // The proxy gets the main and the alternative host and port from tax settings, and
                // the using block disposes it after the check.
                using (var infoServiceHelper = _wcfFactory.CreateInfoServiceProxy(_settingsService.SosServerHost,
                    _settingsService.SosServerPort, _settingsService.SosServerAlternativeHost,
                    _settingsService.SosServerAlternativePort))
                {
                    progress.ReportProgress(
                        string.Format("ФНС. Подключение к сервису: {0}...", infoServiceHelper.Proxy.Endpoint.Address.Uri.ToString()));

                    infoServiceHelper.Proxy.Open();
                    // Null certificate data is reported as an error and halts the activity, and
                    // the stored thumbprint stays unchanged.
                    byte[] cert = infoServiceHelper.Proxy.GetGPR3CertRawData();
                    if (cert == null)
                    {
                        progress.ReportError(new ApplicationException("Не был получен сертификат ГП-3"));
                        Halt();
                        return;
                    }
                    X509Certificate2 newCert = new X509Certificate2(cert);
                    string oldThumbrint = _settingsService.GetSetting<string>("tax:GPR3Thumbprint");

                    // CheckOnly only counts one pending update and changes nothing; other modes
                    // install and record the certificate when it is not current.
                    if (UpdateMode == UpdateMode.CheckOnly)
                    {
                        if (!IsActualCert(newCert, oldThumbrint))
                            UpdatesCount++;
                    }
                    else if (!IsActualCert(newCert, oldThumbrint))
                    {
                        InstallCertificate(newCert, StoreName.AddressBook);
                        // The thumbprint is stored upper-cased, and IsActualCert compares it
                        // ignoring case.
                        _settingsService.SaveSetting("tax:GPR3Thumbprint", newCert.Thumbprint.ToUpper());
                        progress.ReportProgress(
                            string.Format(Text.Update_CertInstalled, newCert.Subject, newCert.Thumbprint));
                    }
                    else
                        progress.ReportProgress("ФНС. Сертификат актуален.");
                }
			}
			finally
			{
			    // Releases any lock held in updateLock in its own committed scope, on every exit
			    // path including early returns and exceptions.
			    if (updateLock != null)
			        using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
			        {
			            _updateLockRepository.ReleaseLock(updateLock);
			            scope.Commit();
			        }	
			}
		}

		/// <summary>
		/// A certificate counts as current only when its thumbprint matches the stored one ignoring
		/// case and it is also found in the AddressBook store, so a matching thumbprint with a
		/// removed certificate still leads to reinstalling it.
		/// </summary>
		private bool IsActualCert(X509Certificate2 newCert, string oldCertThumbrint)
		{
			return newCert.Thumbprint.Equals(oldCertThumbrint, StringComparison.InvariantCultureIgnoreCase)
				   && IsCertificateInstall(newCert.Thumbprint, StoreName.AddressBook);
		}


		/// <summary>
		/// Opens the store at the location from Settings.Default in read-write mode and adds the
		/// certificate only when no certificate with the same thumbprint is there. Any store that
		/// was created is closed in finally, even if opening or adding throws.
		/// </summary>
		private void InstallCertificate(X509Certificate2 cert, StoreName storeName)
		{
			X509Store store = null;
			try
			{
				store = new X509Store(storeName, Settings.Default.StoreLocation);
				store.Open(OpenFlags.ReadWrite);

				if (store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count == 0)
					store.Add(cert);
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
		/// A non-null result from the FindCertificate extension, searched by the store name's
		/// string form, counts as installed.
		/// </summary>
		private bool IsCertificateInstall(string certThumbprint, StoreName storeName)
		{
			return certThumbprint.FindCertificate(storeName.ToString()) != null;
		}
	}
}
