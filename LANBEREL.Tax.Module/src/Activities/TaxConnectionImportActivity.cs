/*
 * Looks up a company's tax-service connection parameters through an info-service proxy and stores
 * them in TaxConnectionParams and IsRepresentative. Configure must be called before each run,
 * because it supplies the certificate, the extra parameters and the modal-region factory, and it
 * creates the params object that InnerRun fills. InnerRun searches by abonent identifier when
 * "SOSServerAbonentID" is non-empty and by certificate thumbprint otherwise. Any failure is added
 * to the params as an error, reported and turns into a halt. When the certificate search yields
 * several abonents, the worker thread blocks while the user picks one in a modal view on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.WPF;

using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.Interface.Utility;

namespace LANBEREL.Tax.Module.Activities
{
	public class TaxConnectionImportActivity : Activity, ITaxConnectionImportActivity
	{
		#region Private members

		private ITaxSettingsService _settingsService;
		private IWcfFactory _wcfFactory;
		private readonly IDispatcherService _dispatcherService;
		private readonly IRegionManager _regionManager;
		private X509Certificate2 _certificate;
		private IDictionary<string, string> _additionalParams;
		/// <summary>
		/// Called on the UI thread to create a modal region and return its name; used only when the
		/// certificate search finds more than one abonent.
		/// </summary>
		private Func<string> _createModalRegion;

		#endregion

		#region Constructor

		public TaxConnectionImportActivity(ITaxSettingsService settingsService, 
			IWcfFactory wcfFactory,
			IDispatcherService dispatcherService,
			IRegionManager regionManager)
		{
			_settingsService = settingsService;
			_wcfFactory = wcfFactory;
			_dispatcherService = dispatcherService;
			_regionManager = regionManager;
		}

		#endregion

		#region ITaxConnectionImportActivy Members

		public ZendatraConnectionParams TaxConnectionParams { get; set; }

		/// <summary>
		/// Clears the halt flag and replaces TaxConnectionParams, so errors and routes from an
		/// earlier run do not carry over.
		/// </summary>
		public void Configure(X509Certificate2 cert, IDictionary<string, string> additionalParams,
			Func<string> createModalRegion)
		{
			IsHalted = false;
			_additionalParams = additionalParams;
			_certificate = cert;
			_createModalRegion = createModalRegion;
			TaxConnectionParams = new ZendatraConnectionParams();
		}

		#endregion

		#region Implementation of IConnectionRepresentativeActivity
		/// <summary>
		/// Является ли организация представителем
		/// </summary>
		public bool IsRepresentative { get; set; }

		/// <summary>
		/// Есть ли данные по подключению
		/// </summary>
		public bool HasParameters => TaxConnectionParams != null && !TaxConnectionParams.HasError;
		#endregion

		protected override void InnerRun(IProgressReport progress)
		{
			var host = _settingsService.SosServerHost;
			var port = _settingsService.SosServerPort;
			var alterantiveHost = _settingsService.SosServerAlternativeHost;
			var alternativePort = _settingsService.SosServerAlternativePort;

			progress.ReportProgress("ФНС. " + Text.ConnectingTo.SetParams(host));

			progress.ReportProgress(Text.LoadingCompanyZendatraParameters);

			try
			{
				// A non-empty identifier selects the search by identifier; an empty or absent one
				// falls back to the certificate thumbprint.
				var guid = _additionalParams.GetValueWithKey("SOSServerAbonentID");
				if (!string.IsNullOrEmpty(guid))
					ImportByCrm(progress, host, port, alterantiveHost, alternativePort, guid);
				else
					ImportByCert(progress, host, port, alterantiveHost, alternativePort);
			}
			catch (Exception ex)
			{
				// Exceptions from either search, including proxy failures, are recorded and halt
				// the activity instead of propagating to the caller.
				TaxConnectionParams.AddError(ex.Message);
				progress.ReportProgress(ex.Message);
				Halt();
			}
		}

		private void ImportByCert(IProgressReport progress, string host, int port, string alternativeHost, int alternativePort)
		{
			using (var ctx = _wcfFactory.CreateInfoServiceProxy(host, port, alternativeHost, alternativePort))
			{
				var abonents = new List<TaxAbonentInfo>();
				var tr = ctx.Proxy.SearchTaxAbonentByCert(_certificate.Thumbprint);

				// Records are grouped by identifier, then by INN, so each identifier and INN pair
				// yields one entry; for example, three records sharing both collapse into one.
				foreach (
					var identGroup in
						tr.Abonents.GroupBy(a => a.AbonentIdentifier)
					)
				{
					foreach (var innGroup in identGroup.GroupBy(a => a.Inn))
					{
						// The main record is preferred; without one, the group's first record
						// stands for the group.
						var ab = innGroup.FirstOrDefault(a => a.IsMain) ?? innGroup.First();
						// The other records' routes are merged into the chosen record itself, and
						// Union drops routes that compare equal.
						ab.Routes = ab.Routes.Union(innGroup.Except(ab).SelectMany(a => a.Routes)).ToArray();
						abonents.Add(ab);
					}
				}

				// No match is an error, a single match is used directly, and several matches go to
				// the user.
				switch (abonents.Count)
				{
					case 0:
						TaxConnectionParams.AddError(Text.ZendatraParametersNotFound);
						progress.ReportProgress(Text.ZendatraParametersNotFound);
						break;
					case 1:
						MapAbonentToParams(abonents.Single());
						progress.ReportProgress("ФНС. " + Text.GotParameters);
						break;
					default:
					
						// The event blocks this worker thread until the selection callback, which
						// runs on the UI thread, signals it.
						using (var waiter = new AutoResetEvent(false))
						{
							_dispatcherService.ExecuteInUIThread(() =>
							{
								// Region creation, navigation and view-model lookup all happen on
								// the UI thread.
								var regionName = _createModalRegion();
								_regionManager.RequestNavigate(regionName, ViewNames.TaxCompanySelectImportView,
									c => { });
								var viewModel = _regionManager.GetViewModel<ITaxCompanySelectImportViewModel>(regionName);

								// The callback receives null when the user picks nothing.
								// The run then records an error, but the wait still ends.
								viewModel.Configure(abonents,
									a =>
									{
										if (a != null)
										{
											MapAbonentToParams(a);
											progress.ReportProgress("ФНС. " + Text.GotParameters);
										}
										else
										{
											TaxConnectionParams.AddError(Text.ZendatraParametersNotFound);
											progress.ReportProgress(Text.ZendatraParametersNotFound);
											IsRepresentative = false;
										}
										waiter.Set();
									});
							});
							// The run does not continue until the callback calls Set.
							waiter.WaitOne();
						}
						break;
				}
			}
		}

		private void ImportByCrm(IProgressReport progress, string host, int port, string alternativeHost, int alternativePort, string abonentIdentifier)
		{
			using (var ctx = _wcfFactory.CreateInfoServiceProxy(host, port, alternativeHost, alternativePort))
			{

				// Only records whose certificate thumbprint matches the configured certificate are
				// kept.
				var abonents = ctx.Proxy.SearchTaxAbonent(abonentIdentifier).Abonents.Where(
					a => a.CertificateThumbprint == _certificate.Thumbprint).ToArray();

				// Takes the first main record; when no record is main, the predicate holds for
				// every record, so the first one is taken; an empty array gives null.
				var ab = abonents.FirstOrDefault(a => a.IsMain || !abonents.Any(ab2 => ab2.IsMain));

				if (ab == null)
				{
					TaxConnectionParams.AddError(Text.ZendatraParametersNotFound);
					progress.ReportProgress(Text.ZendatraParametersNotFound);
					IsRepresentative = false;
					return;
				}

				progress.ReportProgress("ФНС. " + Text.GotParameters);

				TaxConnectionParams.Email = ab.Email;
				// Routes are appended to the existing list, whereas MapAbonentToParams replaces
				// the list.
				foreach (var r in ab.Routes)
					TaxConnectionParams.Routes.Add(new RoutInfo { Kpp = r.Kpp, TaxCode = r.TaxCode });

				IsRepresentative = ab.AuthRepresentative;
				// The stored identifier comes from the extra parameters rather than from the found
				// record.
				TaxConnectionParams.Order693Guid = _additionalParams["SOSServerAbonentID"];
			}
		}

		/// <summary>
		/// Copies the chosen record into the params and sets IsRepresentative; used for a single
		/// certificate match and for the user's choice.
		/// </summary>
		private void MapAbonentToParams(TaxAbonentInfo a)
		{
			TaxConnectionParams.Email = a.Email;
			TaxConnectionParams.Order693Guid = a.AbonentIdentifier;
			IsRepresentative = a.AuthRepresentative;
			TaxConnectionParams.Routes =
				a.Routes.Select(r => new RoutInfo { Kpp = r.Kpp, TaxCode = r.TaxCode }).ToList();
		}
	}
}
