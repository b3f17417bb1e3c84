/*
 * Runs an external data migration for the company that is being edited. The company arrives
 * through CompanyForEditLoadedEvent. The StartMigration command then checks that the company has a
 * CEO certificate. If it does, the command opens a progress host and collects the module's own
 * migration activity plus any activities that subscribers add to a shared list. It hands the SBIS
 * login and password to each added activity and publishes them all for a reporting run. If the
 * certificate is missing, an error dialog is raised instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Module.Views
{
    internal class CompanyExternalMigrationViewModel : WithCommandsViewModel, ICompanyExternalMigrationViewModel
    {
        #region Fields

        /// <summary>
        /// The SBIS credentials bound from the view are copied into each external activity when the
        /// migration starts.
        /// </summary>
        protected string _sbisLogin;
        protected string _sbisPassword;

        /// <summary>
        /// Only the CompanyForEditLoadedEvent handler sets this, so it stays null until that event
        /// has been published; HandleStartMigration reads it without a null check.
        /// </summary>
        protected ICompany _company;
        protected IInfrastructureActivitiesSet _infActivities;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;

        #endregion

        #region Constructor

        public CompanyExternalMigrationViewModel(IInfrastructureActivitiesSet infActivities, IHostContentFactory hostFactory,
            IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _infActivities = infActivities;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            ConfigureViewModel();
        }

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// Returning false lets a Prism region drop this view model once it is navigated away from,
        /// so the credentials and company are not kept between visits.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        public string SbisLogin
        {
            get
            {
                return _sbisLogin;
            }
            set
            {
                _sbisLogin = value;
                RaisePropertyChanged(() => SbisLogin);
            }
        }

        public string SbisPassword
        {
            get
            {
                return _sbisPassword;
            }
            set
            {
                _sbisPassword = value;
                RaisePropertyChanged(() => SbisPassword);
            }
        }

        /// <summary>
        /// The view listens to this request to show the host created in HandleStartMigration.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; protected set; }

        public UserDialogRequest ErrorDialog { get; protected set; }

        /// <summary>
        /// The constructor calls this, so the dialog requests exist before any command handler can
        /// raise them.
        /// </summary>
        protected void ConfigureViewModel()
        {
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        protected void SubscribeEvents()
        {
            // Each publish replaces the stored company, so a migration always uses the most
            // recently loaded one.
            _eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(a => { _company = a.Company; });
        }

        protected void ConfigureCommands()
        {
            _commands["StartMigration"] = new DelegateCommand(HandleStartMigration);
        }

        protected void HandleStartMigration()
        {
            // A company without a CEO certificate skips the migration and falls through to the
            // error dialog below.
            if (_company.CeoCertificate != null)
            {
                var host = _hostFactory.CreateHost(); 
                DialogRequest.Raise(host);
                // Shows the progress report view inside the region that the new host exposes.
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                // Each activity is mapped to an empty callback, and Dictionary.Add throws if the
                // same activity instance is added twice.
                var ar = new Dictionary<IActivity, Action>();
                ar.Add(_infActivities.GetExternalMigrationActivity(_company), () => { });               

                var externalActs = new List<IExternalMigrationActivity>();
                // The list is published empty and read right after Publish, so only activities
                // that subscribers add during this call are run.
                _eventAggregator.GetEvent<GetExternalMigrationActivitiesEvent>().Publish(externalActs);
                foreach (var externalAct in externalActs)
                {                    
                    externalAct.SetCompany(_company);
                    externalAct.SetSbisParams(SbisLogin, SbisPassword);
                    ar.Add(externalAct, () => { });
                }

                // The title and completion message are shown by the progress view, which runs
                // every activity in the map.
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg(
                    "Миграция",
                    "Миграция завершена!",
                    ar
                    )            
                    {
                        AfterProgressViewClosed = () =>
                        {
                            // Once the progress view closes, counters are recalculated by a
                            // payload-less event so the trees reflect the migrated data.
                            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);                            
                        }
                    });
                return;
            }

            ErrorDialog.Raise("У компании не выбран сертификат!");
        }
    }
    
}
