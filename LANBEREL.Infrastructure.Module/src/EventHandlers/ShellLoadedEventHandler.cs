/*
 * Runs once the shell is loaded. It schedules the periodic background import and then, outside
 * demo mode, gathers notice dialogs and shows them together in one modal host. Each notice section
 * checks its own condition, often against a value kept in the settings service, and appends a view
 * to a shared collection. Some sections save a new setting value so that their notice is not
 * repeated. Views requested from other modules through an event are added last, and the modal host
 * opens only when the collection is not empty.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.Common;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Module.Events;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.PresentationLibrary.Themes;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Streams;
using LANBEREL.UnitOfWork;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using TORDALOR.UpdateServiceProxy;
using System.Security.Cryptography.X509Certificates;

#endregion

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
	/// <summary> Обработчик события предваряющего отображения главного окна приложения </summary>
	internal class ShellLoadedEventHandler : IPracticesEventHandler<ShellLoadedEvent>
	{
		#region Fields

		/// <summary> Набор активностей инфраструктурного уровня </summary>
		protected IInfrastructureActivitiesSet _activities;
		/// <summary> Сервис настроек приложения </summary>
		protected IApplicationSettingsService _settingsService;

		/// <summary> Планировщик активностей в фоне </summary>
		protected IBackgroundScheduler _scheduler;

		private readonly IHostContentFactory _hostFactory;
		private readonly IInfrastructureViewFactory _viewFactory;
		private readonly IEventAggregator _eventAggregator;
		private readonly IRegionManager _regionManager;
		private readonly IApplicationState _appState;
		private readonly IWcfFactory _wcfFactory;
		private readonly ICryptInfoFactory _cryptInfoFactory;
		private readonly IInfrastructureUoWService _uowService;
		private readonly IInfrastructureDalFacade _dalFacade;
		/// <summary> Доступ к переменным ресурсам приложения </summary>
		protected readonly IVariableResources _varRes;
		/// <summary> Обработчик журналирования </summary>
		protected readonly ILoggerFacade _logger;

		#endregion


		#region Constructor

		/// <summary> Конструктор класса </summary>
		public ShellLoadedEventHandler(
			IInfrastructureActivitiesSet activities,
			IApplicationSettingsService settingsService,
			IBackgroundScheduler scheduler,
			IHostContentFactory hostFactory,
			IInfrastructureViewFactory viewFactory,
			IEventAggregator eventAggregator,
			IRegionManager regionManager,
			IApplicationState appState,
			IWcfFactory wcfFactory,
			ICryptInfoFactory cryptInfoFactory,
			IVariableResources varRes,
			ILoggerFacade logger,
			IInfrastructureUoWService uowService,
			IInfrastructureDalFacade dalFacade
			)
		{
			_activities = activities;
			_settingsService = settingsService;
			_scheduler = scheduler;
			_hostFactory = hostFactory;
			_eventAggregator = eventAggregator;
			_viewFactory = viewFactory;
			_regionManager = regionManager;
			_appState = appState;
			_wcfFactory = wcfFactory;
			_cryptInfoFactory = cryptInfoFactory;
			_varRes = varRes;
			_logger = logger;
			_uowService = uowService;
			_dalFacade = dalFacade;
		}

		#endregion


		#region Ipmlementation of IPracticesEventHandler<ShellLoadedEvent>

		/// <summary> Обработчик события предваряющего отображения главного окна приложения </summary>
		/// <param name="parameter"> Параметр, передаваемый в обработчик </param>
		public void Handle(ShellLoadedEvent parameter)
		{
			#region Schedule AutoImport in Background

			var autoImportActivity = _activities.GetBackgroundImportActivity();
			// The setting is read in minutes and multiplied by 60 for both interval arguments, so
			// a value of 15 becomes 900 for each. The scheduler returned by the call replaces the
			// field.
			var autoImportMinuteInterval = _settingsService.GetSetting<int>("inf:AutoImportInterval");
			_scheduler =
				_scheduler.SchedulePeriodicalActivity("inf:BackgroundImportWorkName", string.Empty, autoImportActivity,
					autoImportMinuteInterval * 60, autoImportMinuteInterval * 60);

			#endregion

			#region ShowNotices

			if(!_varRes.IsDemoMode)
			{
				ICollection<INotifyCanCloseView> neededNoticeViews = new List<INotifyCanCloseView>();

				#region Сертификаты, срок действия которых истекает

				// Only companies that are not archived, are not in ArchivedCert representative
				// mode, and have a Valid or Expiring certificate are kept. ToList runs the query
				// once, so Any and the event see the same list.
				IEnumerable<ICompany> companies =
					_appState.CompaniesAvailableForCurrentUser
						.Where(c => !c.IsArchive &&
									c.RepresentativeMode != RepresentativeModeEnum.ArchivedCert &&
									(
									 c.CertificateState == CertificateStatus.Valid ||
									 c.CertificateState == CertificateStatus.Expiring
									))
						.ToList();
				if(companies.Any() && (!_settingsService.GetSetting<bool>("inf:IsCERepMode")))
				{
					CertExpiryXml currentCertInfo = new CertExpiryXml();
					// Subscribers fill currentCertInfo for these companies during Publish, before
					// it is serialized below.
					_eventAggregator.GetEvent<UpdateCertExpireInfoEvent>().Publish(new UpdateCertExpireInfoEventArg(currentCertInfo, companies));

					// Writing through HashableStream gives a hash of the serialized content. The
					// bytes of the underlying stream are kept for the request sent from the
					// dialog.
					using(Stream str = StreamLocator.GetTempStream())
					using(HashableStream hashStream = new HashableStream(str))
					{
						currentCertInfo.ToStream(hashStream);
						string newHash = Convert.ToBase64String(hashStream.HashValue);

						byte[] bytesContent = str.ReadAllBytes();

						// The dialog is offered only when the content differs from the last stored
						// hash.
						if(newHash != _settingsService.GetSetting<string>("inf:CertExpireInfoHash"))
						{
							IView<ICertsExpireDialogViewModel> certsExpireDialog = _viewFactory.GetExpireCertsView();
							// The callback sends the contact name and phone, together with the
							// serialized certificate info, to the update service, and then stores
							// the new hash. If the callback never runs or the push throws, the old
							// hash stays and the dialog appears again next time.
							certsExpireDialog.ViewModel.Initialize((name, phone) =>
							{
								using(var updateProxy = _wcfFactory.CreateUpdateServiceProxy())
								using(Stream srtStreamRequest = StreamLocator.GetTempStream())
								{
									ContactInfo ci = new ContactInfo
									{
										Person = name,
										Phone = phone,
										Request = bytesContent
									};
									ci.SerializeToStream(srtStreamRequest);

									// Rewound so that the proxy reads the request from the start.
									srtStreamRequest.Position = 0;
									updateProxy.Proxy.PushCertRequest2(srtStreamRequest);
								}
								_settingsService.SaveSetting<string>("inf:CertExpireInfoHash", newHash);
							});
							neededNoticeViews.Add(certsExpireDialog as INotifyCanCloseView);
						}
					}
				}

				#endregion

				#region Сообщение об окончании поддержки плагина

				string lastReminder = _settingsService.GetSetting<string>("inf:LastReminderDateUpdateCsp");
				// True when the InnString of any available company starts with either of the two
				// prefixes shown.
				bool isLocalCertsUsed =
					_appState.CompaniesAvailableForCurrentUser.Any(c => c.InnString.StartsWith("77") || c.InnString.StartsWith("50"));
				// Repeats at most once a day: a date saved 30 hours ago gives 1.25 days and
				// passes, while one saved 20 hours ago does not. The date is saved before the
				// checks below, so it advances even when no dialog is added.
				if(isLocalCertsUsed &&
					(lastReminder.IsNull() || (lastReminder.IsNotNull() && (DateTime.Now - DateTime.Parse(lastReminder)).TotalDays > 1)))
				{
					_settingsService.SaveSetting("inf:LastReminderDateUpdateCsp", DateTime.Now.ToString());

					var installedProviders = _cryptInfoFactory.GetInstalledProviders();
					// Added when the first listed provider is installed and the second is not.
					if(installedProviders.Any(t => t == CryptoProvider.CryptoPro) &&
					   !installedProviders.Any(t => t == CryptoProvider.Lissi))
					{
						IView<IUpdateCspLissiDialogViewModel> updateCspView = _viewFactory.GetUpdateCspLissiView();
						neededNoticeViews.Add(updateCspView as INotifyCanCloseView);
					}

					Version version = _cryptInfoFactory.GetCryptoProVersion();
					if (version.IsNotNull() && version < new Version("4.0.0.0"))
					{
						IView<IUpdateCryptoProDialogViewModel> updateCryptoProView = _viewFactory.GetUpdateCryptoProView();
						neededNoticeViews.Add(updateCryptoProView as INotifyCanCloseView);
					}
				}

				#endregion

				#region Список новостей

				string lastNotifiedVersionStr = _settingsService.GetSetting<string>("inf:LastNotifiedVersion");
				Version lastNotifiedVersion = new Version(lastNotifiedVersionStr);
				Version currentVersion = new Version(_varRes.ProductVersion);

				if(lastNotifiedVersion < currentVersion)
				{
					IChangesListView view = _viewFactory.GetChangesListView(lastNotifiedVersionStr, _varRes.ProductVersion);
					// Blocks this handler, checking every 10 ms, while the view model is busy and
					// cannot yet close.
					while(!view.ViewModel.CanCloseDialog && view.ViewModel.IsBusy)
					{
						Thread.Sleep(10);
					}
					// The view is added only if it still cannot close and has at least one news
					// item. The version is recorded either way, so each product version is handled
					// once.
					if(!view.ViewModel.CanCloseDialog && view.ViewModel.News != null && view.ViewModel.News.Any())
					{
						neededNoticeViews.Add(view);
					}
					_settingsService.SaveSetting("inf:LastNotifiedVersion", _varRes.ProductVersion);
				}

				#endregion

				#region Смена темы

				if(ThemesManager.IsThemeAutoChanged)
				{
					INotifyCanCloseView view = _viewFactory.GetThemeNotifyView();
					neededNoticeViews.Add(view);
				}

				#endregion

				#region Сертификат от Ростелекома действует по 30 ноября 2021г

				// Applies only from the hard-coded cutoff onward, and reads companies inside a
				// read-only unit-of-work scope.
				if (DateTime.Now >= new DateTime(2021, 12, 1))
				{
					using (_uowService.GetReadonlyScope())
					{
						var lastDate = _settingsService.GetSetting<string>("inf:UpdateCertMessage");
						// Shown again only after 15 days or more; a message last shown 14 days ago
						// is skipped. This handler reads the setting here but never saves it.
						bool isMessageTime = lastDate.IsNull() || (lastDate.IsNotNull() && (DateTime.Now - DateTime.Parse(lastDate)).TotalDays >= 15);

						// Selects companies whose CEO certificate comes from the issuer matched by
						// the INN or CN value shown, and which is currently within its validity
						// period. The query is deferred, so Any and Select below each run it.
						var companiesNeedOffUpdateCert = _dalFacade.Repositories.CompaniesRepository
							.Query(new DAL.CompanyQueryParam())
							.Where(e => e.CeoCertificate != null)
							.Where(e => e.CeoCertificate.Issuer.GetInnFromNameComponent() == "006731071801" ||
										e.CeoCertificate.Issuer.GetNameComponent("CN") == "УЦ Русь-Телеком (РТ1)")
							.Where(e => DateTime.Now >= e.CeoCertificate.NotBefore && e.CeoCertificate.NotAfter >= DateTime.Now);

						if (isMessageTime && companiesNeedOffUpdateCert.Any())
						{
							var updateCertView = _viewFactory.GetUpdateCertMessageView();
							updateCertView.ViewModel.CompanyNames = string.Join("\n",
								companiesNeedOffUpdateCert.Select(e => $"«{e.TitleWithComment}»").ToArray());
							neededNoticeViews.Add(updateCertView as INotifyCanCloseView);
						}
					}
				}

				#endregion

				#region Последние известия сервера обновлений

				// Failures in reaching the update service are logged at low priority and do not
				// stop the remaining notices.
				try
				{
					using (var updSrv = _wcfFactory.CreateUpdateServiceProxy())
					{
						// Asks for news under the given key that is newer than the stored
						// LastNewsDate; the news view is added when any news is returned.
						var whatNew = updSrv.Proxy.WhatNewByDate(
							"SPS.Client4.News",
							_settingsService.GetSetting<DateTime>("inf:LastNewsDate"));

						if (whatNew.Any())
						{
							neededNoticeViews.Add(_viewFactory.GetNewsView() as INotifyCanCloseView);
						}
					}
				}
				catch (Exception exc)
				{
					_logger.Log(exc.FullMessage(), Category.Exception, Priority.Low);
				}

				#endregion

				#region Уведомления других модулей

				// Other modules add their own views to noticesArg.Views while handling Publish.
				// These views are appended after this module's notices.
				var noticesArg = new RequestNoticesViewsEventArg();
				_eventAggregator.GetEvent<RequestNoticesViewsEvent>().Publish(noticesArg);
				neededNoticeViews.AddRange(noticesArg.Views);

				#endregion

				if(neededNoticeViews.Any())
				{
					// The modal host is published and the notices view is placed in its region
					// before the list of views is published.
					IView<INoticesViewModel> noticesView = _viewFactory.GetNoticesView();
					BaseCanCloseContent host = _hostFactory.CreateHost();
					_eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
					_regionManager.AddToRegion(host.RegionName, noticesView);
					_eventAggregator.GetEvent<ShowNoticesEvent>().Publish(neededNoticeViews);

				}
			}

			#endregion
		}

		#endregion
	}
}
