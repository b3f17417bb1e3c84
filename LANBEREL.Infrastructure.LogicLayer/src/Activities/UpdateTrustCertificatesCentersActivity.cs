/*
 * Installs trusted certificates offered by the update server that are not yet in the current
 * user's CA or Root stores. InnerRun takes an InfrastructureConnectionParams lock inside a
 * committed unit-of-work scope, runs RunBase, and releases the lock in a separate committed scope.
 * Errors inside RunBase are only logged, so the activity does not fail because of them.
 * UpdateTrustCertificates fetches the list, removes installed thumbprints, and then either counts
 * the rest in check-only mode or requests and installs them.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    using System;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;

    using Org.BouncyCastle.X509;

    using TORDALOR.Crypto;
    using TORDALOR.UpdateServiceProxy;
    using TORDALOR.Utility.Misc;

    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Activities.Enums;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Crypto.Extensions;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Helpers;
    using LANBEREL.Utility.Log.Log4Net;
    using LANBEREL.Utility.Reflection;

    using Environment = System.Environment;

    /// <summary>
    /// Действие обновления доверительных центров сертификатов
    /// </summary>
    public class UpdateTrustCertificatesCentersActivity : UpdateActivity
    {
        /// <summary>
        /// A static logger shared by all instances. It records the errors that InnerRun catches
        /// instead of passing on.
        /// </summary>
        private static readonly ILog Log = Logger.GetLog(typeof(UpdateTrustCertificatesCentersActivity));

		#region Константы.

		/// <summary>
		/// Длительность блокировки первого шага(подключённых к автомату и входных цепочек сертификатов) обновления
		/// </summary>
		public const int InfrastructureConnectionParamsLifetime_Seconds = 300;

		#endregion

		#region Поля.

		private readonly IWcfFactory _wcfFactory;

		private readonly IApplicationSettingsService _settingsService;

		private readonly IInfrastructureUoWService _uowService;

		private readonly IUpdateLockRepository _updateLockRepository;
		#endregion

		#region Конструктор.

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		/// <param name="updateMode">Режим обноления</param>
		/// <param name="settingsService">Настройки приложения</param>
		/// <param name="uowService">Провайдер сессий UnitOfWork</param>
		/// <param name="updateLockRepository">Репозитоторий блокировок обновления</param>
		public UpdateTrustCertificatesCentersActivity(
			UpdateMode updateMode,
			IWcfFactory wcfFactory,
			IApplicationSettingsService settingsService,
			IInfrastructureUoWService uowService,
			IUpdateLockRepository updateLockRepository)
			: base(
				UpdateRequestNames.GetCertificates.GetStringValueFrom(),
				updateMode,
				UpdateActivityGroupName.CertAndSettings,
				UpdateRequestNames.GetCertificates)
		{
            this._wcfFactory = wcfFactory;
            this._settingsService = settingsService;
            this._uowService = uowService;
            this._updateLockRepository = updateLockRepository;
        }
		#endregion

		#region Методы.

		/// <summary>
		/// Выполнение действия
		/// </summary>
		/// <param name="progress">Объект для отчета о ходе выполнения</param>
		protected override void InnerRun(IProgressReport progress)
		{
			// Stays null unless GraspLock hands back a lock, and only a non-null lock is released
			// in finally.
			IUpdateLock updateLock = null;

			try
			{
				using (var scope = this._uowService.GetReadWriteScope(false))
				{
					// The lock lifetime is in seconds. If the lock is held elsewhere, the activity
					// halts and returns without any progress message.
					if (!this._updateLockRepository.GraspLock(
						InfrastructureConnectionParamsLifetime_Seconds,
						UpdateLockType.InfrastructureConnectionParams,
						out updateLock))
					{
						Halt();
						return;
					}

					// Committed before any network work so that the lock is visible to other runs
					// while the update is in progress.
					scope.Commit();
				}

			    // Failures while fetching, filtering or installing certificates are logged here
			    // and not sent to progress. The lock is still released afterwards.
			    try
			    {
			        RunBase(progress);
			    }
			    catch(Exception ex)
			    {
			        Log.Error(Resources.Infrastructure.Text.ErrBaseCertificatesChainActivity, ex);
			    }
			}
			finally
			{
				if (updateLock != null)
				{
					using (var scope = this._uowService.GetReadWriteScope(false))
					{
						this._updateLockRepository.ReleaseLock(updateLock);
						scope.Commit();
					}
				}
			}
		}

		private void RunBase(IProgressReport progress)
		{
			OnDisplayPercent(new PercentRecalcEventArgs(this, -1));
			progress.ReportProgress(Resources.Infrastructure.Text.UpdateCertificatesChain);
			UpdateTrustCertificates(progress);
		}

        /// <summary>
        /// Обновление пользовательских сертификатов
        /// </summary>
        /// <param name="progress">Объект для отчета о ходе выполнения</param>
        private void UpdateTrustCertificates(IProgressReport progress)
        {
            // The proxy is disposed when the using block ends, whichever branch ran.
            using (var proxyHelper = this._wcfFactory.CreateUpdateServiceProxy())
            {
                progress.ReportProgress(
                    string.Format(
                        Resources.Infrastructure.Text.Update_ConnectingToServer, proxyHelper.Proxy.Endpoint.Address.Uri));

                proxyHelper.Proxy.Open();

                progress.ReportProgress(Resources.Infrastructure.Text.GetSertificatesListFromUpdateServer);
                // The first call passes null, and its reply is filtered locally against the
                // certificate stores. In update mode the filtered list is sent back in a second
                // call, and only that call's reply is installed.
                var list = proxyHelper.Proxy.GetCertificates(null);
                progress.ReportProgress(Resources.Infrastructure.Text.GetInstalledSertificatesList);
                list = this.GetNotInstalledCertificates(list);
                if (this.UpdateMode == UpdateMode.CheckOnly)
                {
                    // In check-only mode nothing is installed, and UpdatesCount is the number of
                    // missing certificates, whose thumbprints are listed one per line. Update mode
                    // does not set UpdatesCount here.
                    this.UpdatesCount = list.Certificates.Count();
                    var thumbs = list.Certificates.Select(c => c.Thumbprint);
                    if (this.UpdatesCount > 0)
                    {
                        progress.ReportProgress(
                            string.Format("Требуется обновление сертификатов:{0}{1}", Environment.NewLine,
                                          string.Join(Environment.NewLine, thumbs.ToArray())));
                    }
                    else
                    {
                        progress.ReportProgress(Resources.Infrastructure.Text.NoNeedCertUpdate);
                    }
                }
                else
                {
                    list = proxyHelper.Proxy.GetCertificates(list);
                    ProcessCertificates(list, progress);
                }
            }
        }

        /// <summary>
        /// Возвращает список сертификатов, которых ещё нет в системе
        /// </summary>
        /// <param name="certificateList">Список сертификатов</param>
        /// <returns>Весь список сертификатов или список тех, которых нет в системе</returns>
        private CertificateList GetNotInstalledCertificates(CertificateList certificateList)
        {
            // A null list, for example a null server reply, throws. InnerRun's inner catch logs
            // it.
            if (certificateList == null)
            {
                throw new ArgumentNullException("certificateList");
            }

            var newCertificateList = new CertificateList
                                         {
                                             Certificates = new System.Collections.Generic.List<CertificateList.Certificate>()
                                         };
            X509Store ca = null;
            X509Store root = null;

            try 
            {
                ca = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
                // OpenExistingOnly makes Open throw if the store does not exist, instead of
                // creating it.
                ca.Open(OpenFlags.OpenExistingOnly);
                root = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                root.Open(OpenFlags.OpenExistingOnly);

                foreach (var certificate in certificateList.Certificates)
                {
                    // A certificate counts as new only if neither store holds its thumbprint.
                    // Passing false makes Find include certificates that are not valid.
                    if (ca.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0 
						&& root.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0)
                    {
                        newCertificateList.Certificates.Add(certificate);
                    }
                }
            }
            finally
            {
                // Both stores are closed even when opening the second one or searching throws.
                if (ca != null)
                {
                    ca.Close();
                }
  
                if (root != null)
                {
                    root.Close();
                }
            }

            return newCertificateList;
        }

        private void ProcessCertificates(CertificateList certificateList, IProgressReport progress)
        {
            if (certificateList == null)
            {
                throw new ArgumentNullException("certificateList");
            }
            // Numbering starts at 1 for the "(i of n)" message, so three certificates report 1 of
            // 3, 2 of 3 and 3 of 3.
            int processCounter = 1;
            foreach (var certificate in certificateList.Certificates)
            {
                // Content is base64 text. Invalid base64 throws a FormatException, which stops the
                // remaining installs.
                var x509Certificate = new X509Certificate2(Convert.FromBase64String(certificate.Content));
                progress.ReportProgress(string.Format("Установка сертификата {0} ({1} из {2})...", x509Certificate.Thumbprint, processCounter++, certificateList.Certificates.Count()));

                // A certificate whose Issuer equals its Subject is self-issued and goes to "Root".
                // All others go to "CA".
                x509Certificate.InstallToAll(x509Certificate.Issuer == x509Certificate.Subject ? "Root" : "CA");
                var pub = BouncyCastleEx.ConvertCertificate(x509Certificate);
                // BouncyCastle returns -1 from GetBasicConstraints for a certificate that is not a
                // CA, so end-entity certificates also go to "AddressBook".
                if (pub.GetBasicConstraints() == -1)
                {
                    x509Certificate.InstallToAll("AddressBook");
                }
            }

            progress.ReportProgress(Resources.Infrastructure.Text.CertificatesInstallComplete);
        }

		#endregion
	}
}
