/*
 * Queries a remote information service through a WCF proxy built from primary and alternative host
 * and port settings. Configure must run before Run, because it sets the certificate, the
 * representative flag and the extra parameters that InnerRun reads. A non-empty registration
 * number selects a lookup by number that is then narrowed to the certificate. Any failure is
 * reported and halts the activity, and callers read the results through PribevioParams and
 * HasParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using TORDALOR.Utility.Misc;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Imports PRIBEVIO connection parameters for a company from the information service, either by
	/// registration number or by certificate thumbprint, collecting the results in PribevioParams.
	/// </summary>
	public class PribevioConnectionImportActivity : Activity, IPribevioConnectionImportActivity
	{
		/// <summary>
		/// Filled only by ImportByCrm and ImportByCert, and emptied again by Configure.
		/// </summary>
		public ICollection<Entities.PribevioConnectionParams> PribevioParams { get; } = new List<Entities.PribevioConnectionParams>();

		#region Приватные переменные
		private X509Certificate2 _certificate;
		private bool _isRepresentative;
		private IDictionary<string, string> _additionalParams;
		private readonly IPribevioSettingsService _settingsService;
		private readonly IWcfFactory _wcfFactory;
		#endregion

		#region Конструкторы

		public PribevioConnectionImportActivity(IPribevioSettingsService settingsService, IWcfFactory wcfFactory)
		{
			_settingsService = settingsService;
			_wcfFactory = wcfFactory;
		}

		#endregion

		#region Интерфейс IConnectionImportActivity

		/// <summary>
		/// Resets the halted flag and clears PribevioParams so a reused instance starts with no results
		/// from a previous run.
		/// </summary>
		public void Configure(X509Certificate2 cert, bool isRepresantative, IDictionary<string, string> additionalParams, Func<string> createModalRegion)
		{
			this.IsHalted = false;
			_certificate = cert;
			_isRepresentative = isRepresantative;
			_additionalParams = additionalParams;
			this.PribevioParams.Clear();
		}

        public bool HasParameters => PribevioParams.Any();

        #endregion

        #region Переопределение InnerRun

        protected override void InnerRun(IProgressReport progress)
		{
			// A representative import does nothing here, so PribevioParams stays empty and
			// HasParameters is false.
			if (!_isRepresentative)
			{
				try
				{
					var host = _settingsService.GetSetting<string>("pribevio:PribevioServerHost");
					var port = _settingsService.GetSetting<int>("pribevio:PribevioServerPort");
					progress.ReportProgress("ФСС. " + Text.ConnectingTo.SetParams(host));
					progress.ReportProgress(Text.LoadingCompanyPribevioParameters);
					// A null or empty registration number sends the lookup to the certificate
					// thumbprint instead.
					var regNumber = _additionalParams.GetValueWithKey("PRIBEVIOReestrNumber");

					if (!string.IsNullOrEmpty(regNumber))
						ImportByCrm(host, port, regNumber);
					else
						ImportByCert(host, port);
					
					// The outcome is reported by whether any entry was added.
					progress.ReportProgress("ФСС. " + (PribevioParams.Any() ? Text.GotParameters : Text.PribevioParametersNotFound));
				}
				catch (Exception e)
				{
					progress.ReportError(e);
					// Entries added before the failure stay in PribevioParams.
					this.Halt();
				}
			}
		}

		#endregion

		#region Private Methods

		private void ImportByCert(string host, int port)
		{
			// The proxy is disposed after each lookup. The alternative host and port come from
			// properties of the settings service.
			using(var infoService = _wcfFactory.CreateInfoServiceProxy(host, port, _settingsService.PribevioServerAlternativeHost, _settingsService.PribevioServerAlternativePort))
			{
				var result = infoService.Proxy.SearchPribevioAbonentByCert(_certificate.Thumbprint);
				
				// Adds one entry per abonent returned for the thumbprint, with its registration
				// number and email. When nothing matches, nothing is added.
				foreach(var abonent in result.Abonents)
				{
					PribevioParams.Add(new Entities.PribevioConnectionParams
					{ 
					    PRIBEVIOReestrNumber = abonent.RegNumber, 
						Email = abonent.Email    
					});
				}
			}
		}

		private void ImportByCrm(string host, int port, string regNumber)
		{
			using (var infoService = _wcfFactory.CreateInfoServiceProxy(host, port, _settingsService.PribevioServerAlternativeHost, _settingsService.PribevioServerAlternativePort))
			{
				var connParams = new Entities.PribevioConnectionParams();
				var result = infoService.Proxy.SearchPribevioAbonent(regNumber);
				// A null Abonents list and a missing thumbprint match both yield null, which
				// records an error instead of throwing. Thumbprints are compared as exact strings.
				var abonent = result.Abonents?.FirstOrDefault(a => _certificate.Thumbprint == a.CertificateThumbprint);
				if (abonent == null)
				{
					connParams.AddError(Text.PribevioParametersNotFound);
				}
				else
				{
					connParams.Email = abonent.Email;
					// The registration number is taken from the extra parameters, not from the
					// abonent that was returned.
					connParams.PRIBEVIOReestrNumber = _additionalParams["PRIBEVIOReestrNumber"];
				}
				// Exactly one entry is added on either path, so HasParameters is true even when
				// that entry only carries an error.
				PribevioParams.Add(connParams);
			}
		}

		#endregion

	}
}
