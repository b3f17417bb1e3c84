/*
 * Builds short-lived clients that keep the locally stored service certificates and the post server
 * e-mail in step with remote services. UpdateClientFactory only captures the settings, WCF,
 * certificate-installer and crypto services, and hands them to a new UpdatePribevioClient for each
 * call, together with the chosen UpdateMode and progress reporter. Each of the client's three
 * methods opens a WCF channel. In UpdateMode.Update it fetches the current data, saves the
 * certificate thumbprint in settings and installs the certificate into the AddressBook store. In
 * the other mode it only compares local and remote state and reports whether an update is needed.
 * Every method returns true when the remote state is new or was refreshed.
 */
using System.ServiceModel;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.Streams;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Pribevio.LogicLayer.Update
{
	public sealed class UpdateClientFactory : IUpdateClientFactory
	{
		private readonly IPribevioSettingsService _settingsService;
		private readonly IWcfFactory _wcfFactory;
		private readonly ICertificateInstaller _certificateInstaller;
		private readonly ICryptoService _cryptoService;

		/// <summary>
		/// Конструктор
		/// </summary>
		public UpdateClientFactory(IPribevioSettingsService settingsService, IWcfFactory wcfFactory, ICertificateInstaller certificateInstaller,
			ICryptoService cryptoService)
		{
			_settingsService = settingsService;
			_wcfFactory = wcfFactory;
			_certificateInstaller = certificateInstaller;
			_cryptoService = cryptoService;
		}

		/// <summary>
		/// Получить клиент обновления ФСС
		/// </summary>
		/// <param name="updateMode">Режим обновления</param>
		/// <param name="progressNotifier">Уведомдитель для прогресса</param>
		/// <returns>Client</returns>
		public IUpdatePribevioClient GetUpdateClient(UpdateMode updateMode, IProgressReport progressNotifier)
		{
			// Nothing is cached: each call gets a fresh client bound to that call's mode and
			// progress reporter.
			return new UpdatePribevioClient(progressNotifier, updateMode, _settingsService, _wcfFactory, _certificateInstaller,
				_cryptoService);
		}
	}

	internal class UpdatePribevioClient : IUpdatePribevioClient
	{
		#region Fields

		/// <summary>
		/// Name of the certificate store that every fetched certificate is installed into through
		/// InstallToAll.
		/// </summary>
		private const string CertStorage = "AddressBook";

		private readonly IProgressReport _progressNotifier;
		private readonly UpdateMode _updateMode;
		private readonly IPribevioSettingsService _settingsService;
		private readonly IWcfFactory _wcfFactory;
		private readonly ICertificateInstaller _certificateInstaller;
		private readonly ICryptoService _cryptoService;

		#endregion

		#region Constructors & destructors

		public UpdatePribevioClient(IProgressReport progressNotifier, UpdateMode updateMode, IPribevioSettingsService settingsService, IWcfFactory wcfFactory,
			ICertificateInstaller certificateInstaller, ICryptoService cryptoService)
		{
			// A null reporter is replaced with a background reporter, so the ReportProgress calls
			// below never need null checks.
			_progressNotifier = progressNotifier ?? new ProgressReportBackground();
			_updateMode = updateMode;
			_settingsService = settingsService;
			_wcfFactory = wcfFactory;
			_certificateInstaller = certificateInstaller;
			_cryptoService = cryptoService;
		}

		#endregion

		#region Implementation of IUpdatePribevioClient

		#region Update / Update need requeird

		public bool UpdatePostServer()
		{
			string host = _settingsService.PribevioServerHost;
			int port = _settingsService.PribevioServerPort;
			bool isnewPostServer = false;
			// The proxy is built from a primary and an alternative host and port, and it is
			// disposed when the block ends, after the explicit Close.
			using (
				IWCFProxyHelper<InfoServiceClient, IInfoService> channel = _wcfFactory.CreateInfoServiceProxy(host, port,
					_settingsService.PribevioServerAlternativeHost, _settingsService.PribevioServerAlternativePort))
			{
				_progressNotifier.ReportProgress(Text.Import_GettingPostserverInfo);
				_progressNotifier.ReportProgress(Text.OpenConnection.SetParams(host, port));
				channel.Proxy.Open();

				if (_updateMode == UpdateMode.Update)
				{
					PostServerInfo postServerInfo = channel.Proxy.GetSelfPostServerInfo();
					string postServerCert = _settingsService.GetSetting<string>("pribevio:PribevioCertificate");

					// A missing answer aborts the update before any setting is changed.
					if (postServerInfo == null)
					{
						throw new ApplicationException(Text.ErrGettingSelfPostServer);
					}

					// The e-mail is saved on every update, while the certificate is saved and
					// reinstalled only when its thumbprint differs.
					_settingsService.SaveSetting<string>("pribevio:PribevioServerEMail", postServerInfo.Email);

					var cert = new X509Certificate2(postServerInfo.CertificateData);
					// Thumbprints are compared case-insensitively through ToLower; an empty stored
					// value, as on a first run, always leads to a save and install.
					if (string.IsNullOrEmpty(postServerCert) || postServerCert.ToLower() != cert.Thumbprint.ToLower())
					{
						_settingsService.SaveSetting("pribevio:PribevioCertificate", cert.Thumbprint);
						_certificateInstaller.InstallToAll(cert, CertStorage);
					}
					_progressNotifier.ReportProgress(Text.Import_GettingPostserverInfoCompleted);
					// In update mode the result is true whenever the info was fetched, even if
					// nothing changed locally.
					isnewPostServer = true;
				}
				else
				{
					// Check mode: the stored e-mail and the certificate found by the stored
					// thumbprint are turned into a hash by HashCodeForCheckUpdate and compared
					// with the hash the service returns; any difference means an update is
					// required.
					string postServerMail = _settingsService.GetSetting<string>("pribevio:PribevioServerEMail");
					string postServerCertThumbPrint = _settingsService.GetSetting<string>("pribevio:PribevioCertificate");
					X509Certificate2 certificatePost = _cryptoService.CertLocator.FindCert(postServerCertThumbPrint);

					long hashCodeFromPribevioClient = channel.Proxy.GetPribevioHashSelfPostServerInfo();
					long hashCodeFromThisClient = HashCodeForCheckUpdate.GetHashCodeForPribevioPostServer(postServerMail, certificatePost);

					isnewPostServer = hashCodeFromPribevioClient != hashCodeFromThisClient;
					if (isnewPostServer)
					{
						_progressNotifier.ReportProgress(Text.Import_PostServerUpdateRequared);
					}
					else
					{
						_progressNotifier.ReportProgress(Text.Import_PostServerUpdateNotRequared);
					}
				}
				channel.Proxy.Close();
			}

			return isnewPostServer;
		}

		public bool UpdatePribevioCert()
		{
			bool isNewPribevioCert = false;
			string host = _settingsService.PribevioServerHost;
			int port = _settingsService.PribevioServerPort;
			// The local certificate is looked up before connecting, so a stored thumbprint with no
			// matching installed certificate counts as having no certificate.
			string pribevioCertificateThumbprint = _settingsService.GetSetting<string>("pribevio:PribevioDepartamentCertificate");
			X509Certificate2 pribevioCertificate = _cryptoService.CertLocator.FindCert(pribevioCertificateThumbprint);
			using (
				IWCFProxyHelper<InfoServiceClient, IInfoService> channel = _wcfFactory.CreateInfoServiceProxy(host, port,
					_settingsService.PribevioServerAlternativeHost, _settingsService.PribevioServerAlternativePort))
			{
				_progressNotifier.ReportProgress(Text.Import_GettingPribevioCert);
				_progressNotifier.ReportProgress(Text.OpenConnection.SetParams(host, port));
				channel.Proxy.Open();

				if (_updateMode == UpdateMode.Update)
				{
					// Sends the stored thumbprint only if that certificate is actually present
					// locally, otherwise an empty string.
					PribevioDepartmentInfo pribevioDepartmentInfo = channel.Proxy.UpdatePribevioDepartment(pribevioCertificate == null ? string.Empty : pribevioCertificateThumbprint);

					if (pribevioDepartmentInfo == null)
					{
						throw new ApplicationException(Text.ErrGettingSelfPostServer);
					}
					// The service decides whether the certificate is new; it is installed only
					// when the service also sent non-empty certificate data.
					isNewPribevioCert = pribevioDepartmentInfo.IsNewCert;
					if (pribevioDepartmentInfo.IsNewCert && pribevioDepartmentInfo.CertificateData != null && pribevioDepartmentInfo.CertificateData.Length > 0)
					{
						var cert = new X509Certificate2(pribevioDepartmentInfo.CertificateData);
						_settingsService.SaveSetting("pribevio:PribevioDepartamentCertificate", cert.Thumbprint);
						_certificateInstaller.InstallToAll(cert, CertStorage);
					}
					_progressNotifier.ReportProgress(Text.Import_GettingPribevioCertCompleted);
				}
				else
				{
					// Without a local certificate an update is needed and the hash request is
					// skipped by short-circuit; otherwise the service hash is compared with one
					// computed from the stored thumbprint.
					isNewPribevioCert = pribevioCertificate == null || channel.Proxy.GetHashPribevioDepartment()
									!= HashCodeForCheckUpdate.GetHashCodeForPribevioDepartment(pribevioCertificateThumbprint);	
					_progressNotifier.ReportProgress(isNewPribevioCert ? Text.Import_NeedUpdatePribevioCert : Text.Import_NotNeedUpdatePribevioCert);
				}
				channel.Proxy.Close();
			}
			return isNewPribevioCert;
		}

		public bool UpdateElnCert()
		{
			bool isNewElnCert = false;

			_progressNotifier.ReportProgress("ФСС. Запрос сертификата сервиса ЭЛН...");

			// Unlike the two methods above, this channel comes from the update service proxy and
			// takes no host or port from settings.
			using (IWCFProxyHelper<UpdateServiceClient, IUpdateService> channel = _wcfFactory.CreateUpdateServiceProxy())
			{
				channel.Proxy.Open();
				var currentElnCertificatesThumbprint = _settingsService.GetSetting<string>("pribevio:PribevioElnServiceCertificateThumbprint");
				var elnCertificatesThumbprint = channel.Proxy.GetPribevioElnServiceCertThumbprint();

				// Spaces are removed and case is ignored, so "AB 12" and "ab12" match; a missing
				// stored thumbprint becomes an empty string and so differs from any non-empty
				// remote one.
				if (!string.Equals((currentElnCertificatesThumbprint ?? string.Empty).Replace(" ", ""), elnCertificatesThumbprint.Replace(" ", ""), StringComparison.InvariantCultureIgnoreCase))
				{
					isNewElnCert = true;

					_progressNotifier.ReportProgress("ФСС. Требуется обновление сертификата сервиса ЭЛН.");

					// Check mode stops after reporting, and only update mode downloads, saves and
					// installs the certificate, yet both return true on a mismatch.
					if (_updateMode == UpdateMode.Update)
					{
						var cert = new X509Certificate2(channel.Proxy.GetPribevioElnServiceCert());
						_settingsService.SaveSetting("pribevio:PribevioElnServiceCertificateThumbprint", cert.Thumbprint);
						_certificateInstaller.InstallToAll(cert, CertStorage);

						_progressNotifier.ReportProgress("ФСС. Сертификата сервиса ЭЛН успешно обновлен.");
					}      
				}
				else
				{
					_progressNotifier.ReportProgress("ФСС. Обновление сертификата сервиса ЭЛН не требуется.");
				}
			}

			return isNewElnCert;
		}

		#endregion

		#endregion

		private byte[] CreateRegPackage(X509Certificate2 certificate2)
		{
			X509Certificate2 pribevioCertificate = _settingsService.GetSetting<string>("pribevio:PribevioCertificate").FindAnyCertificate();
			var pribevioCerCollection = new X509Certificate2Collection { pribevioCertificate };
			var cerCollection = new X509Certificate2Collection { certificate2 };
			byte[] data = certificate2.GetRawCertData();
			using (Stream inStream = StreamLocator.GetTempStream(data.Length))
			using (Stream outStream = StreamLocator.GetTempStream(data.Length))
			{
				inStream.Write(data, 0, data.Length);
				inStream.Seek(0, SeekOrigin.Begin);

				var package = new PackageBuilder();
				package.BuildPackage(inStream, cerCollection, pribevioCerCollection, outStream);

				outStream.Seek(0, SeekOrigin.Begin);
				var buffer = new byte[outStream.Length];
				outStream.Read(buffer, 0, buffer.Length);

				return buffer;
			}
		}
	}
}
