/*
 * Schedules the infrastructure module's periodic background jobs and provides services that open
 * modal dialogs for certificate reissue, CSP updates and choosing an exchange package's content
 * type. The abstract module resolves the activities set and the settings service from its
 * container. Where a job has a settings switch or timing, it reads them, then hands an activity to
 * the background scheduler under a fixed work name. Each dialog service follows one sequence on
 * the UI thread: create a host, publish ShowModalDialogEvent with it, navigate the host's region
 * to a view, then initialize the view model of that region's single active view. Some of them
 * block the caller on an AutoResetEvent until the dialog's callback sets it.
 */
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.Module
{
    using System;
    using System.Linq;
    using System.Threading;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Modules;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Infrastructure.Module.Views;
    using LANBEREL.Repository.Activities.ActivitiesScheduling;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Utility.Crypto.Extensions;
    using System.Collections.Generic;

    /// <summary>
    /// Base for infrastructure modules. Subclasses call the protected BackWork methods with a
    /// scheduler to register whichever jobs they need.
    /// </summary>
    public abstract class BaseInfrastructureModule : BusinessModule
    {
        public const string CAPTION = "Инфраструктура";

        public BaseInfrastructureModule(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// No condition gates this module; it always reports that it can run.
        /// </summary>
        protected override bool CanRunModule()
        {
            return true;
        }

        /// <summary>
        /// Returns false, so the base class is told not to run this module on a separate thread.
        /// </summary>
        protected override bool UseSeparateThread
        {
            get { return false; }
        }

        #region BackWork

        /// <summary>
        /// Unlike the other jobs, this one has no settings switch; it is scheduled every time the
        /// method is called.
        /// </summary>
        protected void BackWorkUpdateApplication(IBackgroundScheduler backScheduler)
        {
            IInfrastructureActivitiesSet infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();

            IUpdateActivity updateActivity = infraActivitiesSet.GetAppUpdateActivity(UpdateMode.CheckOnly, false);
            // Timing values are fixed here rather than read from settings. Check only: a newer
            // version is notified and installed when the user asks; the other jobs apply silently.
            backScheduler.SchedulePeriodicalActivity("inf:AppUpdateCheckWorkName", string.Empty, updateActivity, 6, 300);
        }

        protected void BackWorkRunBackup(IBackgroundScheduler backScheduler)
        {
            var infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();

            // When this flag is false, no backup job is scheduled at all. Otherwise the weekdays,
            // hour and minute read below go to the scheduler's weekday overload.
            if (appSettingsService.GetSetting<bool>("inf:UsePeriodicalBackup"))
            {
                var days = appSettingsService.GetSetting<IEnumerable<DayOfWeek>>("int:BackupPlanDays");
                var hours = appSettingsService.GetSetting<int>("int:BackupPlanHour");
                var minutes = appSettingsService.GetSetting<int>("int:BackupPlanMinute");

                var backupActivity = infraActivitiesSet.GetBackupActivity();
                backScheduler.SchedulePeriodicalActivity("inf:BackupWorkName", string.Empty, backupActivity, days, hours, minutes);
            }
        }

        protected void BackWorkUpdateConnectionParams(IBackgroundScheduler backScheduler)
        {
            var infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();

            // When this flag is false, no job is scheduled. Otherwise the weekdays, hour and
            // minute read below go to the scheduler's weekday overload.
            if (appSettingsService.GetSetting<bool>("inf:UseAutoUpdateConnectionsSettings"))
            {
                var days = appSettingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:ConnectionsSettingsUpdateDays");
                var hours = appSettingsService.GetSetting<int>("inf:UpdateConnectionsSettingsHour");
                var minutes = appSettingsService.GetSetting<int>("inf:UpdateConnectionsSettingsMinute");

                // Bundles the certificate-centres update and the analysis-availability update into
                // one activity, so both share one work name and one schedule. They are passed in
                // the order shown.
                var compoundActivity = new CompoundActivity(false, 
                    infraActivitiesSet.GetUpdateTrustCertificatesCentersActivity(UpdateMode.Update),
                    infraActivitiesSet.GetUpdateAnalysisAvaibleActivity(UpdateMode.Update));

                backScheduler.SchedulePeriodicalActivity("inf:InfConnectionsSettingsUpdateWorkName", string.Empty, compoundActivity, days, hours, minutes);
            }
        }

        protected void BackWorkUpdateDictionaries(IBackgroundScheduler backScheduler)
        {
            var infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();

            // When this flag is false, dictionaries are never updated in the background.
            if (appSettingsService.GetSetting<bool>("inf:UseAutoUpdateDictionaries"))
            {
                var days = appSettingsService.GetSetting<IEnumerable<DayOfWeek>>("inf:DictionariesUpdateDays");
                var hours = appSettingsService.GetSetting<int>("inf:UpdateDictionariesHour");
                var minutes = appSettingsService.GetSetting<int>("inf:UpdateDictionariesMinute");

                IUpdateActivity updateActivity = infraActivitiesSet.GetUpdateDictionariesActivity(UpdateMode.Update);
                backScheduler.SchedulePeriodicalActivity("inf:DictionariesUpdateWorkName", string.Empty, updateActivity, days, hours, minutes);
            }
        }

        protected void BackWorkUpdateCounters(IBackgroundScheduler backScheduler)
        {
            var infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();

            // Counters are scheduled only in mode Auto; any other value schedules nothing.
            if (appSettingsService.GetSetting<byte>("inf:RecalcCountersMode") == (byte)RecalcCountersMode.Auto)
            {
                // The setting is a byte, so the product is an int and stays small: 15 gives 900
                // seconds, and the largest value, 255, gives 15300. The same figure is passed as
                // both timing arguments.
                var updateStepMinutes = appSettingsService.GetSetting<byte>("inf:RecalcCountersIntervalMinutes");
                var updateStepSeconds = updateStepMinutes*60;

                var activity = infraActivitiesSet.GetUpdateCountersActivity();

                backScheduler.SchedulePeriodicalActivity("inf:CountersUpdateWorkName", string.Empty, activity, updateStepSeconds, updateStepSeconds);
            }
        }

        protected void BackWorkCheckNews(IBackgroundScheduler backScheduler)
        {
            var infraActivitiesSet = _container.Resolve<IInfrastructureActivitiesSet>();
            var appSettingsService = _container.Resolve<IApplicationSettingsService>();

            // This setting is read as an int and has no on/off switch, so the news check is always
            // scheduled. For example, 30 minutes gives 1800 seconds, used for both timing
            // arguments.
            var updateStepMinutes = appSettingsService.GetSetting<int>("inf:PeriodCheckNewsInMinutes");
            var updateStepSeconds = updateStepMinutes*60;

            var activity = infraActivitiesSet.GetCheckNewsActivity();

            backScheduler.SchedulePeriodicalActivity("inf:CheckNewsWorkName", string.Empty, activity, updateStepSeconds, updateStepSeconds);
        }
        #endregion
    }

    /// <summary>
    /// Answers whether a certificate may still sign, and shows the dialog that lists companies
    /// whose certificate needs reissuing.
    /// </summary>
    public class CheckNeedRereleaseCertificate : ICheckNeedRereleaseCertificate
    {
        #region Variables
        /// <summary>
        /// The aggregator, region manager and host factory are used only to open the dialog. The
        /// settings service is read only by CanSign.
        /// </summary>
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        private IApplicationSettingsService _settingsService;
        #endregion

        public CheckNeedRereleaseCertificate(IEventAggregator eventAggregator, IRegionManager regionManager,
            IHostContentFactory hostFactory, IApplicationSettingsService settingsService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _settingsService = settingsService;
        }

        public bool CanSign(X509Certificate2 cert)
        {
            // Refuses only when all three hold: the certificate is neither GOST R 34.10-2012 256
            // nor 512, the check setting is on, and the local time is past the fixed cutoff. The
            // GOST checks come first and short-circuit, so for a 2012 certificate the setting is
            // never read.
            if (!cert.IsGost_R3410_2012_256() && !cert.IsGost_R3410_2012_512() &&
                _settingsService.GetSetting<bool>("inf:CheckCertificateCanSign") &&
                DateTime.Now > new DateTime(2020, 1, 1))
            {
                return false;
            }
            return true;
        }

        public void ShowCompaniesForRereleaseCert(List<string> companiesName)
        {
            // True for any non-empty list. An empty list shows nothing, and duplicate names
            // collapse before they reach the dialog.
            if (companiesName.Distinct().Count() > 0)
            {
                // The dialog is built on the UI thread. This method does not wait for the user's
                // answer.
                UIThreadDispatcher.Instance.Invoke(new Action(() =>
                {
                    var host = _hostFactory.CreateHost();
                    _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                    // After navigation, Single requires exactly one active view in the host's
                    // region. It throws if there are none or several.
                    _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.RereleaseCertDialogView);
                    ((IView<IRereleaseCertDialogViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(companiesName.Distinct());
                }));
            }
        }
    }

    /// <summary>
    /// Opens the CSP update dialogs. The CryptoPro and Lissi checks block until the dialog reports
    /// back, while the two Request variants only show their dialog.
    /// </summary>
    public class CheckNeedUpdateCsp : ICheckNeedUpdateCsp
    {
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;

        public CheckNeedUpdateCsp(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        public void CheckNeedUpdateCspCryptoPro()
        {
            // The event starts unsignalled, so the WaitOne below waits until the dialog's callback
            // calls Set.
            AutoResetEvent waiter = new AutoResetEvent(false);
            UIThreadDispatcher.Instance.Invoke(new Action(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.UpdateCryptoProDialogView);
                ((IView<IUpdateCryptoProDialogViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(() => waiter.Set());

            }));
            // There is no timeout. If the view model never calls the callback, this thread stays
            // blocked.
            waiter.WaitOne();
        }

        public void CheckNeedUpdateCspLissi()
        {
            // Same blocking pattern as the CryptoPro check: the callback passed to the view model
            // releases WaitOne.
            AutoResetEvent waiter = new AutoResetEvent(false);
            UIThreadDispatcher.Instance.Invoke(new Action(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.UpdateCspLissiDialogView);
                ((IView<IUpdateCspLissiDialogViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(() => waiter.Set());

            }));
            waiter.WaitOne();
        }

        public void CheckNeedUpdateCspRscpRequest()
        {
            // No waiter is used and the callback does nothing, so this returns once the dialog has
            // been set up.
            UIThreadDispatcher.Instance.Invoke(new Action(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.UpdateRcspRequestDialogView);
                ((IView<IUpdateRcspRequestDialogViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(() => { });
            }));
        }

        public void CheckNeedUpdateCspCryptoProRequest()
        {
            // Same as the Rscp request variant: the dialog is shown and the method returns without
            // waiting for it.
            UIThreadDispatcher.Instance.Invoke(new Action(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.UpdateCryptoProRequestDialogView);
                ((IView<IUpdateCryptoProRequestDialogViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(() => { });
            }));
        }
    }

    /// <summary>
    /// Asks the user which content type an exchange package should carry and returns the answer to
    /// the calling thread.
    /// </summary>
    public class ChooseExchangePackageContentType : IChooseExchangePackageContentType
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;

        public ChooseExchangePackageContentType(IEventAggregator eventAggregator,
            IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
        }

        public ExchangeContentTypeEnum ChooseContentType()
        {
            ExchangeContentTypeEnum type = ExchangeContentTypeEnum.EParakstsXml;

            AutoResetEvent waiter = new AutoResetEvent(false);
            // Captures the local variable, so the value assigned here by the dialog is the one
            // read after WaitOne. Set comes after the assignment, which makes the answer visible
            // before the method returns.
            Action<ExchangeContentTypeEnum> okAction = (ExchangeContentTypeEnum answer) =>
            {
                type = answer;
                waiter.Set();
            };

            UIThreadDispatcher.Instance.Invoke(new Action(() =>
            {
                var host = _hostFactory.CreateHost();
                _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.ChoosePackageContentView);
                ((IView<IChoosePackageContentViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Initialize(okAction);
            }));
            // Blocks until okAction runs. Only that callback sets the event, so the value returned
            // is always the dialog's answer.
            waiter.WaitOne();
            return type;
        }
    }
}
